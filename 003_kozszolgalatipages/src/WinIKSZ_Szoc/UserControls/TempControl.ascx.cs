/*
 * Keeps an editable child table in Session, shows its rows in a GridView and edits one row at a
 * time in a data panel supplied by the host page. initPage has to run on every request before any
 * other call, because it sets the panel, the master, the session key and the unique columns, and
 * none of these live in ViewState. tInit then loads the table through the SqlDataSource
 * SelectCommand, but only on the first request or when the session slot is empty. It marks the ID
 * column unique and auto-increment, then builds the grid columns from the panel's input controls.
 * The buttons move between browse, new and edit modes, which LastMethod keeps in ViewState,
 * through tempNew, MySelectedIndexChanged, tempSave, tempDelete and tempCancel. Each of these
 * writes the table back to Session and rebinds the grid. When logging is on, a copy of the loaded
 * table is stored as the old table, and a link column on each row lets LogTempText sort rows into
 * inserts, updates and deletes.
 */
using BelneDex;
using BelneDex.Calsses;
using kozszolgalati.Classes;
using kozszolgalati.pages;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.Classes.Log;
using LogClass = kozszolgalati.Classes.Log;
using Store = kozszolgalati.Classes.ServerVariables.Store;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class TempControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Name of the Int64 column that AddLogToTable adds to the session table. It holds the ID
        /// of the matching row in the stored old table. Rows created through New leave it DBNull,
        /// so LogTempText reads them as inserts.
        /// </summary>
        public static readonly string FieldLogOldPrimaryKeyID = "LogOldPrimaryKeyID";
        /// <summary>
        /// ExtendedProperties key for the parent key value the table was loaded with. tempLoad
        /// writes "-999" when no parent key was available.
        /// </summary>
        public static readonly string PROPERTY_FKID = "FKID";
        /// <summary>
        /// Each handler flag starts true and is cleared only by its disable method. A cleared flag
        /// makes the matching button event do nothing; nothing shown sets it back.
        /// </summary>
        private bool saveHandler = true;
        private bool newHandler = true;
        private bool selectHandler = true;
        private bool deleteHandler = true;
        /// <summary>
        /// The visible flags are read only by updateSetVisible, newSetVisible and basicSetVisible.
        /// They can hide a button but never force one to show.
        /// </summary>
        private bool visibleNew = true;
        private bool visibleDelete = true;
        private bool visibleSave = true;
        /// <summary>
        /// When true, Add, Save and Delete stay hidden whatever the visible flags say; initPage
        /// overwrites it from its IsLezartRec argument.
        /// </summary>
        private bool LezartRec = false;
        /// <summary>
        /// Image passed to insertFieldToGrid when the select command column is created in
        /// LoadGridColumn.
        /// </summary>
        private string imageGridSelectButton = null;
        /// <summary>
        /// Set only through the IsLog setter, which also requires the reg.Szervezetek check.
        /// </summary>
        private bool isLog = false;
        private string tempRowCaption = null;


        /// <summary>
        /// ExtendedProperties key that tempLoad fills with MyMaster.getUser() when a master control
        /// is used; the panel loaders receive it as the panel user.
        /// </summary>
        private static string PROPERTY_ROGZITO = "ROGZITO";
        /// <summary>
        /// ExtendedProperties key holding a DataView sort expression; an empty string means sort()
        /// does nothing.
        /// </summary>
        private static string PROPERTY_SORTING = "SORTING";

        /// <summary>
        /// Extra panels whose controls also feed grid columns, row loading and saving, always after
        /// myPanel.
        /// </summary>
        private Panel[] Panels;
        private Panel myPanel;


        /// <summary>
        /// Session key of the table, built in initPage as the control ID plus the modal suffix.
        /// Every read and write of the table goes through it.
        /// </summary>
        private string myTable;
        /// <summary>
        /// When set, its Text is the parent key for loading, taking priority over the master's
        /// selected ID.
        /// </summary>
        private BelneDex.TextBoxDB KeyInPairs = null;

        private int? verticalScrollSize;

        /// <summary>
        /// Columns marked Unique on the loaded table, so a duplicate value entered in the panel
        /// raises ConstraintException inside tempSave.
        /// </summary>
        private List<string> UniqueField;

        /// <summary>
        /// When null, clearMessage is skipped and no user or parent key is passed to the panel
        /// loaders.
        /// </summary>
        private InterfaceMaster MyMaster;



        /// <summary>
        /// Changing this after initPage points every later Session read and write at a different
        /// table.
        /// </summary>
        public string SessionDataTableName
        {
            get { return myTable; }
            set { myTable = value; }
        }

        public bool isLezartRec
        {
            get { return LezartRec; }
            set { LezartRec = value; }
        }

        public ImageButton ButtonAdd
        {
            get { return ImageButtonAdd; }
        }

        public ImageButton ButtonSave
        {
            get { return ImageButtonSave; }
        }

        public ImageButton ButtonDelete
        {
            get { return ImageButtonDelete; }
        }

        public ImageButton ButtonCancel
        {
            get { return ImageButtonCancel; }
        }

        public GridView GridViewtemp
        {
            get { return GridViewTemp; }
        }

        /// <summary>
        /// Setting a non-null value adds fixed-height scrolling styles to the grid container; for
        /// example, 300 gives height 300px with a vertical scrollbar. Setting null leaves styles
        /// added earlier in place.
        /// </summary>
        public int? VerticalScrollSize
        {
            get
            {
                return verticalScrollSize;
            }
            set
            {
                if (value != null)
                {
                    DivGrid.Style.Add("width", "100%");
                    DivGrid.Style.Add("height", $"{value.Value}px");
                    DivGrid.Style.Add("overflow-y", "scroll");
                }
                verticalScrollSize = value;
            }
        }

        /// <summary>
        /// The getter drops the unit and returns the number only, so a width of 500px gives 500.
        /// </summary>
        public int WidthGrid
        {
            get
            {
                return Convert.ToInt32(GridViewTemp.Width.Value);
            }
            set
            {
                GridViewTemp.Width = Unit.Pixel(value);
            }
        }

        public string ImageGridSelectButton
        {
            get { return imageGridSelectButton; }
            set { imageGridSelectButton = value; }
        }



        /// <summary>
        /// Returns true in new mode, false in edit mode and null in browse mode, which is also the
        /// default when ViewState holds nothing.
        /// </summary>
        public bool? isNewMode
        {
            get
            {
                switch (LastMethod)
                {
                    case MasterControl.StateName.NEWMODE:
                        return true;
                    case MasterControl.StateName.EDITMODE:
                        return false;
                    default:
                        return null;
                }
            }
        }


        #region OnPlusSaveBeforeTEMP
        /// <summary>
        /// Called by tempSave after the selected row has been deleted and before the new row is
        /// built from the panels. It can adjust panel values that the saved row will take.
        /// </summary>
        public MasterControl.PlusEvent OnPlusSaveBeforeTEMP { get; set; } = null;
        #endregion

        #region datatable kezelése
        public DataTable getDataTable()
        {
            return (DataTable)Session[myTable];
        }

        /// <summary>
        /// Reads through the given page's Session, so LogTempText and the log helpers can use the
        /// table of a specific page.
        /// </summary>
        public DataTable getDataTable(Page page)
        {
            return (DataTable)page.Session[myTable];
        }

        /// <summary>
        /// Does nothing while myTable is null, i.e. before initPage. Any exception during the
        /// Session write is swallowed.
        /// </summary>
        public void setDataTable(DataTable table)
        {
            try
            {
                if (myTable != null)
                    Session[myTable] = table;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// setTableProperties runs outside the try, so temp_id must name an existing column.
        /// Otherwise the column lookup returns null and the call throws before anything is stored.
        /// </summary>
        public void setDataTable(DataTable table, string temp_id)
        {
            // A paraméterként megadott tábla tartalmát a Sessionbe teszi
            // (oszlopok beállítása miatt)
            setTableProperties(table, temp_id);

            try
            {
                if (myTable != null)
                    Session[myTable] = table;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region handler
        public void disableSaveHandler()
        {
            saveHandler = false;
        }
        public void disableNewHandler()
        {
            newHandler = false;
        }
        public void disableDeleteHandler()
        {
            deleteHandler = false;
        }
        public void disableSelectHandler()
        {
            selectHandler = false;
        }
        #endregion

        #region visible gombok
        public void InVisibleNewHandler()
        {
            visibleNew = false;
        }
        public void InVisibleDeleteHandler()
        {
            visibleDelete = false;
        }
        public void InVisibleSaveHandler()
        {
            visibleSave = false;
        }
        #endregion

        #region handler funkcio
        /// <summary>
        /// Wired up in initPage. Each selection opens its own connection, loads the row into the
        /// panels and disposes the connection once the using block ends.
        /// </summary>
        protected void SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selectHandler)
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open)) con.Open();
                    MySelectedIndexChanged(con);
                }
            }
        }

        protected void tempSave(object sender, EventArgs e)
        {
            if (saveHandler)
            {
                tempSave();
            }
        }

        protected void tempDelete(object sender, EventArgs e)
        {
            if (deleteHandler)
            {
                tempDelete();
            }
        }

        protected void tempCancel(object sender, EventArgs e)
        {
            tempCancel();
        }

        protected void tempNew(object sender, EventArgs e)
        {
            if (newHandler)
            {
                tempNew();
            }
        }

        #endregion
        #region update datatable oszlop

        /// <summary>
        /// Reads the session table, applies the UpdateColumn extension and stores the table again.
        /// It throws if no table is in Session.
        /// </summary>
        public void updateColumn<TIP>(string column, TIP value, string exceptvalue = null)
        {
            DataTable table = (DataTable)Session[myTable];

            if (exceptvalue == null)
                table.UpdateColumn(column, value);
            else
                table.UpdateColumn(column, value, exceptvalue);

            Session[myTable] = table;

        }


        /// <summary>
        /// Same round trip as the overload above, passing a field name and value through to the
        /// UpdateColumn extension.
        /// </summary>
        public void updateColumn<TIP>(string column, TIP value, string field_name, string field_value)
        {
            DataTable table = (DataTable)Session[myTable];

            table.UpdateColumn(column, value, field_name, field_value);


            Session[myTable] = table;

        }
        #endregion
        #region buttons - gombok kezelése
        /// <summary>
        /// Gombok ticálása (ha popup, akkor ne legyenek, begyenek a képernyőn)
        /// </summary>
        /// <param name="isPopup"></param>
        public void gombokVisible(bool isPopup)
        {
            Gombok.Visible = !isPopup;
        }


        /// <summary>
        /// Edit mode: Delete and Save show unless the record is locked or the button was hidden,
        /// Add is hidden, and the data panel opens.
        /// </summary>
        public void updateSetVisible()
        {
            ImageButtonDelete.Visible = !LezartRec && visibleDelete;
            ImageButtonCancel.Visible = true;
            ImageButtonSave.Visible = !LezartRec && visibleSave;
            ImageButtonAdd.Visible = false;
            myPanel.Visible = true;

            setLabel();
        }
        /// <summary>
        /// New mode differs from edit mode only in that Delete is always hidden, since there is no
        /// stored row to delete yet.
        /// </summary>
        public void newSetVisible()
        {
            ImageButtonDelete.Visible = false;
            ImageButtonCancel.Visible = true;
            ImageButtonSave.Visible = !LezartRec && visibleSave;
            ImageButtonAdd.Visible = false;
            myPanel.Visible = true;

            setLabel();
        }
        /// <summary>
        /// Browse mode: only Add can show, and the data panel is closed.
        /// </summary>
        public void basicSetVisible()
        {
            ImageButtonDelete.Visible = false;
            ImageButtonCancel.Visible = false;
            ImageButtonSave.Visible = false;
            ImageButtonAdd.Visible = !LezartRec && visibleNew;
            myPanel.Visible = false;

            setLabel();
        }
        /// <summary>
        /// Copies each button's visibility to its caption label, so it has to run after every
        /// change to button visibility.
        /// </summary>
        public void setLabel()
        {
            LblAdd.Visible = ImageButtonAdd.Visible;
            LblCancel.Visible = ImageButtonCancel.Visible;
            LblDelete.Visible = ImageButtonDelete.Visible;
            LblSave.Visible = ImageButtonSave.Visible;
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            MasterControl.ControlFunctions.DesignFunctions.setGridColor(GridViewTemp);
        }

        #region datatable gridhez

        /// <summary>
        /// The panel is made visible for the duration because a child's Visible reads false while
        /// its parent is hidden, and controlSetDefault skips controls that read invisible.
        /// DataSource is assigned first because isItem reads the column list from it.
        /// </summary>
        public void AddFieldToGrid(DataTable tb)
        {
            myPanel.Visible = true;

            DataTable panelTable = tb;
            GridViewTemp.DataSource = panelTable;

            // Columns are generated only while the grid has fewer than two columns and the table
            // has an ID property. Later calls therefore just rebind.
            if (GridViewTemp.Columns.Count < 2)
                if (panelTable.ExtendedProperties["ID"] != null)
                {
                    GridViewTemp.DataKeyNames = new string[] { panelTable.ExtendedProperties["ID"].ToString() };
                    LoadGridColumn();
                }

            GridViewTemp.DataBind();

            myPanel.Visible = false;
        }
        /// <summary>
        /// GridView DataColumn-jai létrehozása (ha még nincsenek)
        /// </summary>
        private void LoadGridColumn()
        {
            // If isCommandFieldFromGrid reports no command field yet, insertFieldToGrid is called
            // with the select image set on this control.
            if (!MasterControl.isCommandFieldFromGrid(GridViewTemp))
                new MasterControl().insertFieldToGrid(false, GridViewTemp, true, ImageGridSelectButton);


            // myPanel comes first, then the extra panels in order, so the grid columns follow
            // panel order and then control order.
            Panel[] newPanels = new Panel[] { myPanel };
            if (Panels != null)
                newPanels = newPanels.Concat(Panels).ToArray();

            foreach (Panel P in newPanels)
            {
                for (int i = 0; i < P.Controls.Count; i++)
                {
                    // Only direct children of each panel are visited; literal text and labels
                    // never become columns.
                    if (P.Controls[i].GetType() != typeof(LiteralControl) && P.Controls[i].GetType() != typeof(Label))
                    {
                        controlSetDefault(P.Controls[i]);
                    }
                }
            }
        }

        /// <summary>
        /// The header comes from the explicit label if one is given. Otherwise it comes from a
        /// control named "Label" plus the field, e.g. LabelNEV for field NEV. Failing both, a
        /// placeholder text naming the field is used.
        /// </summary>
        private void setField(BoundField field, string label = null)
        {
            Control myLabel = new Control();
            if (label != null)
            {
                field.HeaderText = label;
            }
            else
            {
                myLabel = myPanel.FindControl("Label" + field.DataField.ToString());
                if (myLabel != null)
                {
                    field.HeaderText = ((Label)myLabel).Text;
                }
                else
                {
                    field.HeaderText = "Adj meg labelt!" + field.DataField.ToString();
                }
            }

            // A column is added only if its field exists in the bound table, so controls for
            // fields outside the query produce no column.
            if (isItem(field.DataField))
            {
                GridViewTemp.Columns.Add(field);
            }
        }

        /// <summary>
        /// returns true, if (column) is item from spgridview
        /// Ha már van ilyen, true-val tér vissza
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        private bool isItem(String column)
        {

            // Casts the grid's DataSource, so this only works while a DataTable is bound, as
            // AddFieldToGrid ensures.
            DataColumnCollection dt = ((DataTable)GridViewTemp.DataSource).Columns;
            foreach (DataColumn item in dt)
            {
                if (column == item.ColumnName)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region log kezelése

        public bool IsLog
        {
            get
            {
                return isLog;
            }
            set
            {
                // The stored value ends up true only when true is assigned and
                // reg.Szervezetek(null).IsLog() also returns true.
                isLog = value && new reg.Szervezetek(null).IsLog();
            }
        }

        public string TempRowCaption
        {
            get
            {
                return tempRowCaption;
            }
            set
            {
                tempRowCaption = value;
            }
        }

        /// <summary>
        /// Returns an empty string when logging is off or no row caption is set. Otherwise it
        /// compares the stored old table with the current session table. Linked rows that were
        /// added or modified become updates, rows without a link become inserts, and old rows no
        /// longer linked become deletes. The result is the concatenated log text, then 'ß', then
        /// the trailing part from the last category processed.
        /// </summary>
        public string LogTempText(Page page, String table_name, String main_table_name, String MultiElotag)
        {
            string logText;
            if (IsLog == false || string.IsNullOrEmpty(TempRowCaption))
                logText = string.Empty;
            else
            {
                logText = string.Empty;
                // The old table is stored per page, control ID and module ID, as written by
                // AddLogToTable, SetOldLog or RemoveLogRows.
                System.Data.DataTable oldtable = Store.GetLogOldParams<DataTable>(page, this.ID, kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat().ToString());

                string kar_fkid = null;
                if (oldtable != null)
                {
                    // Deleted rows are filtered out because reading their current values throws.
                    System.Data.EnumerableRowCollection<DataRow> query = from item in oldtable.AsEnumerable()
                                                                         where !item.RowState.Equals(DataRowState.Deleted)
                                                                         select item;

                    if (query != null && query.Count() > 0)
                    {
                        // FKID is read before CopyToDataTable, because the copy carries no
                        // ExtendedProperties; the ID property is restored by hand just below.
                        kar_fkid = (oldtable.ExtendedProperties[PROPERTY_FKID] ?? "").ToString();


                        string old_id = oldtable.ExtendedProperties["ID"].ToString();
                        oldtable = query.CopyToDataTable();
                        oldtable.ExtendedProperties["ID"] = old_id;

                    }
                }
                DataTable newtable = getDataTable(page);

                List<TwoDataRows> Deleted_rows = null;
                List<TwoDataRows> NotChanged_rows = null;
                List<TwoDataRows> Changed_rows = null;
                try
                {

                    // Only non-deleted current rows take part in the insert check.
                    System.Data.EnumerableRowCollection<DataRow> query2 = from item in newtable.AsEnumerable()
                                                                          where !item.RowState.Equals(DataRowState.Deleted)
                                                                          select item;

                    if (query2 != null && query2.Count() > 0)
                    {
                        DataTable newchangedtable = query2.CopyToDataTable();
                        #region Régi tábla sorok, amiket nem használ fel az új tábla
                        if (oldtable != null && oldtable.Rows.Count > 0)
                        {
                            string source_id = oldtable.ExtendedProperties["ID"].ToString();

                                // Deletion detection runs only when FKID is present and not
                                // "-999". A left join keeps the old rows whose ID appears in no
                                // current row's link column.
                                if (kar_fkid != null && kar_fkid != "-999")
                                {
                                    #region Régi tábla sorok, amiket nem használ fel az új tábla
                                    var oldKar = from item in oldtable.AsEnumerable()
                                                 join joined in newchangedtable.AsEnumerable() on item[source_id].ToString() equals joined[TempControl.FieldLogOldPrimaryKeyID].ToString() into ps
                                                 from joined in ps.DefaultIfEmpty()
                                                 where joined == null
                                                 select new TwoDataRows(item, null);

                                    if (oldKar != null && oldKar.Count() > 0)
                                    {
                                        Deleted_rows = oldKar.ToList();
                                    }
                                    #endregion
                                }
                            
                            #region Azonosított Változott
                            // Added or modified current rows are paired with the old row they link
                            // to. An edited row is saved as a new Added row carrying the old link,
                            // so editing old row 7 yields the pair (old 7, new row) and is logged
                            // as an update.
                            var CK3 = from item in newtable.AsEnumerable()
                                      where item.RowState.Equals(DataRowState.Added) || item.RowState.Equals(DataRowState.Modified)
                                      join joined in oldtable.AsEnumerable() on item[TempControl.FieldLogOldPrimaryKeyID].ToString() equals joined[source_id].ToString()
                                      select new TwoDataRows(joined, item);

                            if (CK3 != null && CK3.Count() > 0)
                            {
                                Changed_rows = CK3.ToList();
                            }
                            #endregion

                        }
                        #endregion
                        #region Új tábla sorok, amiket nem azonosított
                        // A DBNull link turns into an empty string here, so every row created
                        // after loading is logged as an insert.
                        System.Data.EnumerableRowCollection<TwoDataRows> CK2 = from item in newchangedtable.AsEnumerable()
                                                                               where item[TempControl.FieldLogOldPrimaryKeyID].ToString() == ""
                                                                               select new TwoDataRows(null, item);

                        if (CK2 != null && CK2.Count() > 0)
                        {
                            NotChanged_rows = CK2.ToList();
                        }
                        #endregion

                    }
                    else
                    {
                        // With no live current rows left, every old row is logged as deleted.
                        Deleted_rows = oldtable.AsEnumerable().Select(item => new TwoDataRows(item, null)).ToList();
                    }

                    // Each category overwrites this value, so the part after 'ß' comes from the
                    // last of insert, update and delete that had rows.
                    string HianyzikLog = "";
                    if (NotChanged_rows != null)
                    {
                        string tempChanged = LogClass.GetLogTextTemp(table_name, LogClass.LogEventType.Insert, NotChanged_rows, TempRowCaption, main_table_name, MultiElotag);
                        // GetLogTextTemp output is expected to contain a 'ß' separator, with the
                        // log text before it and the second part after it.
                        string[] logar = tempChanged.Split('ß');
                        logText += logar[0];
                        HianyzikLog = logar[1];
                    }
                    if (Changed_rows != null)
                    {
                        string tempChanged = LogClass.GetLogTextTemp(table_name, LogClass.LogEventType.Update, Changed_rows, TempRowCaption, main_table_name, MultiElotag);
                        string[] logar = tempChanged.Split('ß');
                        logText += logar[0];
                        HianyzikLog = logar[1];

                    }
                    if (Deleted_rows != null)
                    {
                        string tempChanged = LogClass.GetLogTextTemp(table_name, LogClass.LogEventType.Delete, Deleted_rows, TempRowCaption, main_table_name, MultiElotag);
                        string[] logar = tempChanged.Split('ß');
                        logText += logar[0];
                        HianyzikLog = logar[1];

                    }
                    // The separator and trailing part are added only when some log text was
                    // produced, so "nothing changed" stays an empty string.
                    if (logText.Length > 0)
                        logText = logText + "ß" + HianyzikLog;
                }
                catch (Exception ex)
                {
                    // Exceptions from the comparison are caught and discarded, and whatever text
                    // was built up to that point is returned.
                    ex.ToString();
                    string mstr = Extensions.MessageOriginal(ex);
                }
            }

            return logText;
        }

        /// <summary>
        /// Régi log visszaadása modálhoz
        /// </summary>
        /// <returns></returns>
        public DataTable GetOldLog()
        {
            if (IsLog == false)
                return null;

            // Returns null when logging is off; otherwise returns the stored old table, which may
            // be null if none was stored.
            return Store.GetLogOldParams<DataTable>(this.Page, this.ID, kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat().ToString());
        }
        /// <summary>
        /// Régi log bentartása modál esetén
        /// </summary>
        /// <param name="page"></param>
        /// <param name="table_name"></param>
        public void SetOldLog(System.Web.UI.Page page, DataTable table_name)
        {
            if (IsLog == false || table_name == null)
                return;

            // A copy is stored, so later changes to the passed table do not alter the stored old
            // state.
            Store.StoreLogOldParams(page, this.ID, kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat().ToString(), table_name.Copy());
        }
        /// <summary>
        /// Új log bentartása modál esetén
        /// </summary>
        /// <param name="page"></param>
        /// <param name="table_name"></param>
        public void SetNewLog(System.Web.UI.Page page, DataTable table_name)
        {
            if (IsLog == false)
                return;

            // Stores a copy of the table through StoreLogNewParams under the same page, control
            // and module key as the old table.
            Store.StoreLogNewParams(page, this.ID, kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat().ToString(), table_name.Copy());
        }
        /// <summary>
        /// Ki kell törölni a log régi tábla sorait (mert pl nem megy vissza)
        /// </summary>
        /// <param name="field"></param>
        /// <param name="value"></param>
        public void RemoveLogRows(string field, string value)
        {
            // Old rows whose field matches the value, compared case-insensitively through ToUpper,
            // are deleted from the old table. Current rows linked to them lose their link, so they
            // will be logged as inserts instead of updates.
            DataTable oldtable = Store.GetLogOldParams<DataTable>(this.Page, this.ID, kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat().ToString());
            if (oldtable == null)
                return;


            foreach (DataRow item in oldtable.Rows)
            {
                if (item[field].ToString().ToUpper().Equals(value.ToUpper()))
                {

                    DataTable newtable = getDataTable(this.Page);
                    if (newtable != null)
                    {
                        foreach (DataRow never_row in newtable.Rows)
                        {
                            // The current table's ID column name is used to read the old row,
                            // which works because the old table is a copy with the same columns.
                            if (never_row[FieldLogOldPrimaryKeyID].ToString() == item[newtable.ExtendedProperties["ID"].ToString()].ToString())
                            {
                                never_row[FieldLogOldPrimaryKeyID] = DBNull.Value;
                            }
                        }
                    }
                    item.Delete();
                }
            }
            // AcceptChanges drops the rows marked deleted for good before the old table is stored
            // again.
            oldtable.AcceptChanges();

            Store.StoreLogOldParams(this.Page, this.ID, kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat().ToString(), oldtable);
        }
        /// <summary>
        /// Régi log tábla azonosítása
        /// </summary>
        /// <param name="table_name"></param>
        private void AddLogToTable(DataTable table_name)
        {
            if (IsLog == false)
                return;

            // The snapshot is taken before the link column is added, so the old table keeps the
            // query's original shape. FKID is copied on explicitly onto the snapshot.
            DataTable oldtable = table_name.Copy();
            if (table_name.ExtendedProperties[PROPERTY_FKID] != null)
                oldtable.ExtendedProperties[PROPERTY_FKID] = table_name.ExtendedProperties[PROPERTY_FKID].ToString();

            Store.StoreLogOldParams(this.Page, this.ID, kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat().ToString(), oldtable);

            // Az eredeti tábla bővítése a LogOldPrimaryKeyID-val
            table_name.Columns.Add(FieldLogOldPrimaryKeyID, typeof(Int64));
            // Right after loading, each row links to itself: a row with ID 15 gets
            // LogOldPrimaryKeyID 15. The ID column must therefore hold values convertible to
            // Int64.
            foreach (DataRow item in table_name.Rows)
            {
                item[FieldLogOldPrimaryKeyID] = item[table_name.ExtendedProperties["ID"].ToString()];
            }
        }
        /// <summary>
        /// Hozzáadott sorokhoz van csatolva. Ha más van a régivel megegyezően, beállítja
        /// </summary>
        /// <param name="table_name"></param>
        /// <param name="OldID"></param>
        private void SetLogToTable(DataTable table_name, Int64 OldID)
        {
            if (IsLog == false)
                return;

            // Does nothing unless the old table exists, has an ID property and contains a row with
            // OldID.
            DataTable oldtable = Store.GetLogOldParams<DataTable>(this.Page, this.ID, kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat().ToString());
            if (oldtable != null && oldtable.ExtendedProperties["ID"] != null && oldtable.ExtendedProperties["ID"].ToString().Length > 0)
            {
                System.Data.EnumerableRowCollection<DataRow> query = from item in oldtable.AsEnumerable()
                                                                     where Convert.ToInt64(item[oldtable.ExtendedProperties["ID"].ToString()]) == OldID
                                                                     select item;

                if (query != null && query.Count() > 0)
                {
                    // Writes the link onto the table's last row, relying on tempSave's row builder
                    // having just appended the saved row there.
                    DataRow row = table_name.Rows[table_name.Rows.Count - 1];
                    row[FieldLogOldPrimaryKeyID] = OldID;
                }
            }

        }
        #endregion

        #region TempOperation

        /// <summary>
        /// Kept in ViewState so the mode survives postbacks; with no stored value it reads as
        /// browse mode.
        /// </summary>
        private MasterControl.StateName LastMethod
        {
            get
            {
                if (ViewState["method"] != null)
                    return (MasterControl.StateName)ViewState["method"];
                return MasterControl.StateName.BROWSEMODE;
            }
            set
            {
                ViewState["method"] = value;
            }
        }

        public bool getSaveHandler()
        {
            return saveHandler;
        }
        public Panel getPanel()
        {
            return Gombok;
        }
        public string getLabelCss()
        {
            return ImageButtonAdd.CssClass;
        }

        public string getSelectedValue()
        {
            return (this.GridViewTemp.SelectedValue ?? "").ToString();
        }
        public string getIdName()
        {
            // Throws if no table is in Session for the current key.
            DataTable sess = (DataTable)Session[myTable];

            return sess.ExtendedProperties["ID"].ToString();
        }
        public string getFKId()
        {
            DataTable sess = (DataTable)Session[myTable];
            return sess.ExtendedProperties[PROPERTY_FKID].ToString();
        }
        public Panel getAdatPanel()
        {
            return myPanel;
        }

        /// <summary>
        /// ButonSave ValidationGroup
        /// </summary>
        public string ValidateGroup
        {
            get { return ImageButtonSave.ValidationGroup; }
            set { ImageButtonSave.ValidationGroup = value; }
        }


        /// <summary>
        /// Enables or disables Add, Save and Delete together and swaps each button to its coloured
        /// or colourless icon to match.
        /// </summary>
        public void setButtonsEnabledProperty(bool val)
        {
            ImageButtonAdd.Enabled = ImageButtonSave.Enabled = ImageButtonDelete.Enabled = val;

            /***** Add kezelése *****/
            if (ImageButtonAdd.Enabled)
                ImageButtonAdd.ImageUrl = "~/images_elemek/LORMETEC_NEW_28_28.png";
            else
                ImageButtonAdd.ImageUrl = "~/images_elemek/LORMETEC_NEW_COLORLESS_28_28.png";


            /***** Save kezelése *****/
            if (ImageButtonSave.Enabled)
                ImageButtonSave.ImageUrl = "~/images_elemek/LORMETEC_SAVE_28_28.png";
            else
                ImageButtonSave.ImageUrl = "~/images_elemek/LORMETEC_SAVE_COLORLESS_28_28.png";


            /***** Delete kezelése *****/
            if (ImageButtonDelete.Enabled)
                ImageButtonDelete.ImageUrl = "~/images_elemek/LORMETEC_ERASE_28_28.png";
            else
                ImageButtonDelete.ImageUrl = "~/images_elemek/LORMETEC_ERASE_COLORLESS_28_28.png";
        }


        /// <summary>
        /// Inicializáló, hatására felépíti a gridview-ból, textboxokból, és a hozzá kapcsolódó eseményekböl
        /// </summary>
        /// <param name="myPanel"></param>
        /// <param name="Master"></param>
        /// <param name="modal"></param>
        /// <param name="UniqueField"></param>
        /// <param name="KeyInPairs"></param>
        /// <param name="IsLezartRec"></param>
        /// <param name="Panels">Plusz panelek, amiket végigmegy és hozzáadja a gridhez</param>
        public void initPage(Panel myPanel, InterfaceMaster Master, bool modal, List<string> UniqueField = null, TextBoxDB KeyInPairs = null, bool IsLezartRec = false, Panel[] Panels = null)
        {
            // Hiding the panel and resetting to browse mode happen only on the first request; on
            // postbacks the existing state is kept.
            if (!IsPostBack)
            {
                myPanel.Visible = false;
                LastMethod = MasterControl.StateName.BROWSEMODE;
            }
            MyMaster = Master;
            this.myPanel = myPanel;
            this.Panels = Panels;

            /* Session és post változók beállítása */
            myTable = this.ID + (modal ? MasterControl.SESSION_MODAL : "");
            this.KeyInPairs = KeyInPairs;

            LezartRec = IsLezartRec;

            // Ties the Save button's validation to validators in this control's group.
            ImageButtonSave.ValidationGroup = this.ID;

            if (UniqueField != null)
            {
                this.UniqueField = UniqueField;
            }
            else
            {
                this.UniqueField = new List<string>();
            }

            setButtonAndPanelSettings();

            // The handler is attached on every call, because event wiring done in code is not kept
            // across postbacks.
            GridViewTemp.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);

            /* Lapozás és rendezés mindig tiltott*/
            GridViewTemp.AllowPaging = GridViewTemp.AllowSorting = false;
        }


        /// <summary>
        /// Panel (adat) és gomb (új, mentés, stb) eléemnek beállítása
        /// </summary>
        private void setButtonAndPanelSettings()
        {
            // Tooltips and the cancel image come from shared WinIKSZ constants; the panel
            // background is set, then setPanelColor is applied to the panel.
            ImageButtonAdd.ToolTip = WinIKSZ.Img_New_TEXT;
            ImageButtonSave.ToolTip = WinIKSZ.Img_Save_TEXT;
            ImageButtonDelete.ToolTip = WinIKSZ.Img_Erase_TEXT;

            ImageButtonCancel.ImageUrl = WinIKSZ.Img_Cancel_POPUP2;
            ImageButtonCancel.ToolTip = WinIKSZ.Img_Cancel2_text;


            myPanel.BackColor = System.Drawing.Color.FromName("#FEFEE0");
            MasterControl.ControlFunctions.DesignFunctions.setPanelColor(myPanel, true);
        }

        #region form eredményével foglalkozó ---- TempOperation
        /// <summary>
        /// <para><param/>1.Töröljüka  kiválasztott sor kijelölését</para>
        /// <para> 2.tempBasicSetVisible</para>
        /// <para> 3.Panel visible=false</para>
        /// <para> 4.Beállítja az új üres formot (amiken beállítva a default feltöltés)</para>
        /// <para>5. tempBasicSetVisible </para>
        /// </summary>
        public void tempNew()
        {
            // tempCancel first clears the selection and resets the panel to its defaults, so a
            // save that follows adds a row instead of replacing one.
            tempCancel();

            newSetVisible();

            LastMethod = MasterControl.StateName.NEWMODE;
        }
        /// <summary>
        /// Loads the selected row into myPanel and every extra panel, then switches to edit mode.
        /// The user and parent key are passed to the loaders only when a master is set.
        /// </summary>
        public void MySelectedIndexChanged(SqlConnection con)
        {
            string panelUser = null; // bejelentkezett felhasználó
            string panelFKID = null; // kapcsolotábla ID
            InterfaceMaster master = null;

            // SelectedIndexChanged utáni Adat Panelok beállítása
            updateSetVisible();


            DataTable sess = (DataTable)Session[myTable];

            // SelectedValue is the row's ID, because AddFieldToGrid sets DataKeyNames to the
            // table's ID column.
            string SelectedID = GridViewTemp.SelectedValue.ToString();



            if (MyMaster != null)
            {
                MyMaster.clearMessage();
                panelUser = sess.ExtendedProperties[PROPERTY_ROGZITO].ToString();
                panelFKID = sess.ExtendedProperties[PROPERTY_FKID].ToString();
                master = this.MyMaster;
            }


            TempTables.Select_LoadContent_Controls(con, myPanel, sess, SelectedID, sess.ExtendedProperties["ID"].ToString(), panelUser, panelFKID,
                master, null, null);
            if (Panels != null)
            {
                // ha van plusz panel
                foreach (Panel item in Panels)
                {
                    TempTables.Select_LoadContent_Controls(con, item, sess, SelectedID, sess.ExtendedProperties["ID"].ToString(), panelUser, panelFKID,
                        master, null, null);
                }
            }

            /// Újra mentésnél már ne kérdezze meg milyen módba van
            LastMethod = MasterControl.StateName.EDITMODE;
        }

        public void tempDelete()
        {
            // The ID is inserted unquoted into a Select filter, e.g. "ID=12", so it works for
            // numeric keys; a missing row makes the [0] index throw.
            string selectedId = GridViewTemp.SelectedValue.ToString();

            DataTable sess = (DataTable)Session[myTable];
            if (MyMaster != null)
            {
                MyMaster.clearMessage();
            }

            // The CHANGE flag marks the table as edited so it has to be written back.
            sess.ExtendedProperties["CHANGE"] = "UPDATE";
            // For a row loaded from the database, Delete only marks it, so the log can still see
            // it. A row added in this session is removed outright.
            sess.Select(sess.ExtendedProperties["ID"].ToString() + "=" + selectedId)[0].Delete();

            Session[myTable] = sess;
            GridViewTemp.DataSource = sess;
            GridViewTemp.DataBind();
            // Returns to browse mode and clears the selection after the rebind.
            tempCancel();
        }

        /// <summary>
        /// <para><param/>1.Töröljüka  kiválasztott sor kijelölését</para>
        /// <para> 2.tempBasicSetVisible</para>
        /// <para> 3.Panel visible=false</para>
        /// <para> 4.Beállítja az elemeket hozzá rendelt adatokkal</para> 
        /// </summary>
        public void tempCancel()
        {
            // The user and parent key are passed to the reset only when a master is set, the same
            // way MySelectedIndexChanged does it.
            string panelUser = null; // bejelentkezett felhasználó
            string panelFKID = null; // kapcsolotábla ID
            InterfaceMaster master = null;

            basicSetVisible();

            DataTable sess = (DataTable)Session[myTable];

            if (MyMaster != null)
            {
                MyMaster.clearMessage();
                panelUser = sess.ExtendedProperties[PROPERTY_ROGZITO].ToString();
                panelFKID = sess.ExtendedProperties[PROPERTY_FKID].ToString();
                master = this.MyMaster;
            }

            // Resets the controls of myPanel only; extra panels are not reset here.
            TempTables.Select_ResetContent_Controls(myPanel, panelUser, panelFKID, master);


            // -1 clears the grid selection, which tempSave reads as "add new row".
            GridViewTemp.SelectedIndex = -1;

        }
        /// <summary>
        /// Ha nincs selectedindex akkor add ha van akkor update
        /// sess[CHANNGE]=UPDATE, hozzáadja
        /// </summary>
        public void tempSave()
        {
            DataRow selRow = null;
            object[] selValues = null;
            DataRowState selState = DataRowState.Detached;
            try
            {

                // The grid is unbound first, so it does not refer to the table while its rows
                // change.
                GridViewTemp.DataSource = null;

                DataTable table = (DataTable)Session[myTable];
                table.ExtendedProperties["CHANGE"] = "UPDATE";

                // Kijelölt ID-k törlése régi tábla betöltése előtt
                string tmpSelIDOrigin = null;
                string tmpSelIDOld = null;
                if (GridViewTemp.SelectedIndex > -1)
                {
                    tmpSelIDOrigin = GridViewTemp.SelectedValue.ToString();

                    DataRow myrow = table.Select(table.ExtendedProperties["ID"].ToString() + "=" + tmpSelIDOrigin)[0];
                    //log figyelés
                    if (table.Columns.Contains(FieldLogOldPrimaryKeyID) && myrow[FieldLogOldPrimaryKeyID].ToString().Length > 0)
                        tmpSelIDOld = myrow[FieldLogOldPrimaryKeyID].ToString();

                    selRow = myrow;
                    selValues = myrow.ItemArray;
                    selState = myrow.RowState;
                    // A loaded row ends up marked Deleted, while a row added in this session
                    // becomes Detached. The catch block handles the two cases separately.
                    myrow.Delete();
                }


                /// Mentés előtti ha kell valami
                if (OnPlusSaveBeforeTEMP != null)
                {
                    OnPlusSaveBeforeTEMP();
                }

                /// Mentés és figyelés
                Panel[] newPanels = new Panel[] { myPanel };
                if (Panels != null)
                    newPanels = newPanels.Concat(Panels).ToArray();

                // The row built from all panels replaces the removed one; any unique-column clash
                // surfaces here as ConstraintException.
                table = TempTables.TempTable_Add_NewRow(table, newPanels);

                /// Ez jelöli azt hogy kapcsolóttáblát kell használni !!! === panel.extentedproperty["fkid"] =! null
                object temp = table.ExtendedProperties[PROPERTY_FKID];
                // Linking happens only when an existing row was edited and the table has a real
                // parent key.
                if (tmpSelIDOrigin != null && temp != null && new string[] { "-999", "" }.Contains(temp.ToString()) == false)
                    SetLogToTable(table, Int64.Parse(tmpSelIDOld ?? tmpSelIDOrigin));

                Session[myTable] = table;
                GridViewTemp.DataSource = table;
                GridViewTemp.DataBind();

                // Returns to browse mode with an empty form and no selection, ready for the next
                // action.
                tempCancel();

            }
            catch (ConstraintException ex)
            {
                if (selRow != null)
                {
                    // RejectChanges restores the original version. If the row had been modified
                    // before, the current values saved earlier are applied again so unsaved edits
                    // are not lost.
                    if (selRow.RowState == DataRowState.Deleted)
                    {
                        selRow.RejectChanges();
                        if (selState == DataRowState.Modified)
                            selRow.ItemArray = selValues;
                    }
                    else if (selRow.RowState == DataRowState.Detached)
                    {
                        // A row added in this session was detached by Delete, so it is added again
                        // from the saved values.
                        selRow.Table.Rows.Add(selValues);
                    }
                }
                // Unique violations get a fixed "already exists" message; any other constraint
                // failure shows the exception text.
                if (ex.ToString().ToLower().IndexOf("unique") > -1)
                {
                    MyMaster.setLBLMessage("Ilyen elem már létezik!", false);
                }
                else
                {
                    MyMaster.setLBLMessage(ex.Message, false);
                }
            }
        }


        /// <summary>
        /// Meghívása esetén hozzáad egy registable tartalmát az aktuális táblához
        /// </summary>
        /// <param name="dt"></param>
        public void tempSave(DataTable dt)
        {

            try
            {
                GridViewTemp.DataSource = null;

                DataTable table = (DataTable)Session[myTable];

                // Hozzáadás Indendity kulcs miatt
                long maxIdTable = 0;
                // The auto-increment seed is moved just past the current maximum ID so generated
                // keys do not clash. Maximum 42 gives seed 43; an empty table gives an empty
                // result and seed 1.
                string maxIdComputeString = String.Concat("MAX(", table.ExtendedProperties["ID"].ToString(), ")");
                string maxIdStr = table.Compute(maxIdComputeString, "").ToString();
                if (maxIdStr.Length > 0)
                {
                    maxIdTable = Int64.Parse(maxIdStr);
                }
                table.Columns[table.ExtendedProperties["ID"].ToString()].AutoIncrementSeed = maxIdTable + 1;

                // Adatok bemásolása
                foreach (DataRow row in dt.Rows)
                    table.Rows.Add(row.ItemArray);

                Session[myTable] = table;
                GridViewTemp.DataSource = table;
                GridViewTemp.DataBind();

                tempCancel();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown to the caller.
                throw ex;
            }
        }
        public void refresh()
        {
            DataTable table = (DataTable)Session[myTable];

            // DataSourceID is cleared because a GridView refuses a DataSource while DataSourceID
            // is also set.
            GridViewTemp.DataSourceID = null;
            GridViewTemp.DataSource = table;
            GridViewTemp.DataBind();
        }

        [Obsolete("Összevonni az előzővel")]
        public void acceptChanges()
        {
            DataTable table = (DataTable)Session[myTable];
            // Commits all pending changes in the session table: deleted rows are removed and the
            // rest become unchanged.
            table.AcceptChanges();

            Session[myTable] = table;
            GridViewTemp.DataSource = table;
            GridViewTemp.DataBind();
        }



        /// <summary>
        ///  Datatable session törlése (módosítás)
        /// </summary>
        public void clearTable()
        {
            // Removing the session entry lets the next tInit load the table again, even on a
            // postback.
            Session[myTable] = null;
            defaultGrid();
        }
        #endregion

        #region GridView-ba adatok hozzáadása, feltöltése, default
        /// <summary>
        /// Decides whether one panel control becomes a grid column, and of what kind. Key-field
        /// controls become hidden columns; file uploads are skipped. Invisible controls are skipped
        /// unless their GridVisible is set. The column type and header then follow the control's
        /// type.
        /// </summary>
        private void controlSetDefault(Control C)
        {
            InterfaceControls input = null;
            // input is the control itself when it implements InterfaceControls, or the TextBoxDB
            // or pairs object wrapped by an input control.
            if (C is InterfaceControls)
            {
                input = (InterfaceControls)C;
            }
            if (C is IInputControls)
            {
                input = ((IInputControls)C).GetTextBoxDB;
            }
            else if (C is IInputPairsControl)
            {
                input = ((IInputPairsControl)C).GetPairs;
            }


            if (C is TextBoxDB && GridViewTemp.DataKeyNames.Contains(((InterfaceControls)C).Field))
            {
                if (input != null)
                    input.GridVisible = false;
            }
            else if (C is IInputControls && GridViewTemp.DataKeyNames.Contains(input.Field))
            {
                if (input != null)
                    input.GridVisible = false;
            }
            else if (C is IInputPairsControl && GridViewTemp.DataKeyNames.Contains(((IInputPairsControl)C).GetPairs.Field))
            {
                if (input != null)
                    input.GridVisible = false;
            }
            else
            {
                // Plain images are always considered. Buttons and visible controls fall through,
                // and invisible controls continue only when GridVisible asks for a column.
                if (C is FileMultipleUpload) return;
                if (!(C is ImageButton) && C is Image)
                {
                }
                else if (C.Visible == false)
                {
                    if (input != null && input.GridVisible)
                    {
                        /// normál eset 
                    }
                    else return;


                }
            }

            // Both column kinds are read-only and hidden in insert mode; the checkbox column is
            // used only for GraphicalCheckBox.
            BoundField field = new BoundField();
            field.InsertVisible = false;
            field.ReadOnly = true;


            CheckBoxField field2 = new CheckBoxField();
            field2.InsertVisible = false;
            field2.ReadOnly = true;


            // Controls whose Table is "NONE", or whose GridVisible is false, still get a column,
            // but a hidden one.
            if ((C is TextBoxDB && ((TextBoxDB)C).Table.Equals("NONE")) || (C is TextBoxInPairs && ((TextBoxInPairs)C).Table.Equals("NONE")) || (C is DropDownListDB && ((DropDownListDB)C).Table.Equals("NONE")) || (!(C is GraphicalCheckBox) && input != null && input.GridVisible == false))
            {
                //nem hozzáadni a gridHez
                field.Visible = false;
                input.GridVisible = false;
            }
            else if (C is GraphicalCheckBox)
            {
                if (((GraphicalCheckBox)C).GridVisible == false || ((GraphicalCheckBox)C).Table.Equals("NONE"))
                {
                    field.Visible = false;
                    field2.Visible = false;
                    input.GridVisible = false;
                }

            }



            // Image buttons never produce a column.
            if (C is ImageButton) { ;; }
            else if (C is Image)
            {
                Image I = ((Image)C);
                // A picture column is made only when AlternateText equals the ID without "Image":
                // ID ImageFOTO with AlternateText FOTO gives a column bound to FOTO.
                if (I.AlternateText.Equals(I.ID.Replace("Image", "")))
                {
                    ImageField field3 = new ImageField();
                    field3.DataImageUrlField = I.AlternateText;
                    field3.HeaderText = "";
                    field3.Visible = true;

                    if (isItem(field3.DataImageUrlField))
                    {
                        GridViewTemp.Columns.Add(field3);
                    }
                }
            }
            else if (C is TextBoxDB || C is IInputControls)
            {
                // Text inputs bind to the control's field; a format string is copied from the
                // inner TextBoxDB, or from the TextBoxDB itself, where HTML encoding is also
                // turned off.
                field.DataField = input.Field.ToString();
                field.SortExpression = input.Field.ToString();

                if (C is IInputControls)
                {
                    if (((IInputControls)C).GetTextBoxDB.DataFormatString != null)
                    {
                        field.DataFormatString = ((IInputControls)C).GetTextBoxDB.DataFormatString;
                    }
                }
                else if (((C as TextBoxDB).DataFormatString != null))
                {
                    field.DataFormatString = (C as TextBoxDB).DataFormatString;
                    field.HtmlEncode = false;
                }

                // The key column is added hidden, with the field name as header, if the bound
                // table contains it.
                if (GridViewTemp.DataKeyNames.Contains(input.Field))
                {
                    if (isItem(field.DataField))
                    {
                        field.Visible = false;
                        input.GridVisible = false;
                        field.HeaderText = input.Field;
                        GridViewTemp.Columns.Add(field);
                    }
                }
                else if (C is InputTextSimple)
                {
                    field.HtmlEncode = ((C as InputTextSimple)).HtmlEncode;
                    setField(field, ((C as InputTextSimple)).TempGridCaption);
                }
                else if (C is InputText)
                {
                    setField(field, ((C as InputText)).TempGridCaption);
                }
                else if (C is InputDate)
                {
                    setField(field, ((C as InputDate)).TempGridCaption);
                }
                else if (C is InputShortDate)
                {
                    setField(field, ((C as InputShortDate)).TempGridCaption);
                }
                else if (C is InputDropDownSimple)
                {
                    // Drop-down columns show the text field; if reading DataTextField fails, the
                    // column stays bound to the value field.
                    try { field.DataField = ((InputDropDownSimple)C).DataTextField.ToString(); } catch (Exception) { }
                    field.Visible = ((C as InputDropDownSimple)).GridVisible;
                    setField(field, ((C as InputDropDownSimple)).Label);
                }
                else if (C is InputDropDown)
                {
                    try { field.DataField = ((InputDropDown)C).DataTextField.ToString(); } catch (Exception) { }
                    field.Visible = ((C as InputDropDown)).GridVisible;
                    setField(field, ((C as InputDropDown)).Label);
                }
                else if (C is IInputControls)
                {
                    // Without a LabelID the header falls back to setField's own label lookup.
                    setField(field, (string.IsNullOrEmpty(input.LabelID) ? null : ((C as IInputControls)).Label));
                }
                else
                    setField(field, (string.IsNullOrEmpty(input.LabelID) ? null : ((Label)myPanel.FindControl(input.LabelID)).Text));

            }
            else if (C is IInputPairsControl)
            {
                // Pair controls bind their column to FieldText rather than the stored value field.
                var temprow = (((IInputPairsControl)C)).GetPairs;
                var templabel = (((IInputPairsControl)C)).Label;
                field.DataField = temprow.FieldText.ToString();
                field.SortExpression = temprow.FieldText.ToString();

                if (temprow.DataFormatString != null)
                {
                    field.DataFormatString = temprow.DataFormatString;
                }
                setField(field, templabel);
            }
            else if (C is TextBoxInPairs)
            {
                var temprow = (TextBoxInPairs)C;
                field.DataField = temprow.FieldText.ToString();
                field.SortExpression = temprow.FieldText.ToString();

                if (temprow.DataFormatString != null)
                {
                    field.DataFormatString = temprow.DataFormatString;
                }
                setField(field, (string.IsNullOrEmpty(input.LabelID) ? null : ((Label)myPanel.FindControl(input.LabelID)).Text));
            }
            else if (C is DropDownListDB)
            {
                field.DataField = ((DropDownListDB)C).DataTextField.ToString();
                field.SortExpression = ((DropDownListDB)C).DataTextField.ToString();
                setField(field, (string.IsNullOrEmpty(input.LabelID) ? null : ((Label)myPanel.FindControl(input.LabelID)).Text));
            }
            else if (C is DropDownList)
            {
                field.DataField = ((DropDownList)C).DataTextField.ToString();
                field.SortExpression = ((DropDownList)C).DataTextField.ToString();
                setField(field);

            }
            else if (C is GraphicalCheckBox)
            {
                // Checkbox columns take their header from the checkbox's own Text.
                field2.DataField = ((GraphicalCheckBox)C).Field.ToString();
                field2.SortExpression = ((GraphicalCheckBox)C).Field.ToString();
                setField(field2, ((GraphicalCheckBox)C).Text);
            }
        }
        #endregion

        #region TEMP UserControl for Modals

        public static TempOperation TempControlGridInitManual(SqlConnection con, InterfaceMaster MyMasterPage,
            AjaxControlToolkit.TabPanel MyTabPanel, string FKID)
        {

            // Finds the tab panel's TempOperation in the page's master control, optionally gives
            // it the parent key, and loads its control with that key and initial browse-mode
            // visibility.
            TempOperation TempData = MyMasterPage.getMasterControl().getItemTempTable(MyTabPanel.ID);

            if (FKID != null)
            {
                TempData.setPostID(FKID);
            }
            TempData.getTempControl().tempInit2(con, TempData.getSource(), TempData.getTemp_id(), MyMasterPage.getMasterControl(), FKID, null, true, false);

            return TempData;
        }


        public void tempInit2(SqlConnection con, SqlDataSource source, string temp_id, MasterControl MyMasterControl, string select_id = null,
            string sort = null, bool firstVisibility = true, bool removeDuplication = false)
        {
            // A select_id is wrapped in a new TextBoxDB so that tempLoad picks it up as the parent
            // key ahead of the master's selection.
            if (select_id != null)
                this.KeyInPairs = new TextBoxDB() { Text = select_id };
            if (firstVisibility)
                basicSetVisible();

            tempInit(con, source, temp_id, MyMasterControl, sort, removeDuplication);
        }
        /// <summary>
        /// Temp tábla alapjainak beállítása, grid kinézetének beállítása.
        /// </summary>
        /// <param name="source">SQLDataBase SelectCommand, lekérdezés</param>
        /// <param name="temp_id">Temp tábla idName-je (session tábla kulcsnév)</param>
        /// <param name="MyMasterControl">master, ennek kiválasztott ID neve lesz a session paraméter</param>

        public void tempInit(SqlConnection con, SqlDataSource source, string temp_id,
            MasterControl MyMasterControl, string sort = null, bool removeDuplication = false)
        {
            // After loading, the first select parameter has to be a SessionParameter; it is
            // pointed at the master's selected ID session name.
            tInit(con, source, temp_id, MyMasterControl, sort, removeDuplication);

            if (MyMasterControl != null)
            {
                ((SessionParameter)source.SelectParameters[0]).SessionField = MyMasterControl.getSelectedIdName();
            }

        }

        /// <summary>
        /// Temp inicializálása NON-MasterFunkcionális
        /// </summary>
        /// <param name="con"></param>
        /// <param name="source"></param>
        /// <param name="temp_id"></param>
        /// <param name="sort"></param>
        public void tempInit(SqlConnection con, SqlDataSource source, string temp_id, string sort = null)
        {
            // Loads without a master, passing the sort expression and no duplicate removal.
            tInit(con, source, temp_id, null, sort, false);
        }

        private void tInit(SqlConnection con, SqlDataSource source, string temp_id,
            MasterControl MyMasterControl, string sort = null, bool removeDuplication = false)
        {
            // The table is queried only on the first request or when Session is empty, so edits
            // made across postbacks are kept. The sort expression is used only on the branch
            // without a master.
            if (!IsPostBack || Session[myTable] == null)
            {
                if (MyMasterControl != null && (!IsPostBack || Session[myTable] == null))
                {
                    tempLoad(con, source, temp_id, MyMasterControl, null, removeDuplication);
                }
                else
                {
                    tempLoad(con, source, temp_id, null, sort, removeDuplication);
                }
            }

            DataTable table = (DataTable)Session[myTable];
            // Binds on every call, and builds the columns the first time.
            AddFieldToGrid(table);


        }

        private void tempLoad(SqlConnection con, SqlDataSource source, string temp_id,
            MasterControl MyMasterControl, string sort = null, bool removeDupliaction = false)
        {
            // The parent key comes from KeyInPairs.Text first, then the master's selected ID, and
            // otherwise defaults to "-999". With a KeyInPairs text of "31" the query runs with 31.
            string pairValue = null;
            if (KeyInPairs == null && MyMasterControl != null)
            {
                pairValue = MyMasterControl.getSelectedID();
            }
            else if (KeyInPairs != null)
            {
                pairValue = KeyInPairs.Text;
            }
            if (pairValue == null)
            {
                pairValue = "-999";
            }


            // The old entry is cleared before the query runs, so a failed load leaves no stale
            // table behind.
            Session[myTable] = null;
            DataTable datatable = tempLoadCon(con, source, temp_id, pairValue, UniqueField, removeDupliaction);

            if (MyMasterControl != null)
            {
                // The user comes from MyMaster, set in initPage, while the condition checks the
                // master control argument.
                datatable.ExtendedProperties[PROPERTY_ROGZITO] = MyMaster.getUser();
            }
            datatable.ExtendedProperties[PROPERTY_FKID] = pairValue;

            // Called before storing, so the session table already has the link column whenever
            // logging is on.
            AddLogToTable(datatable);



            Session[myTable] = datatable;
            datatable.ExtendedProperties[PROPERTY_SORTING] = sort == null ? "" : sort;

        }
        private void tempLoad(SqlConnection con, SqlDataSource source, string temp_id, string sort = null)
        {
            Session[myTable] = null;
            // Loads with no parent key parameter, and FKID is not set on the result.
            DataTable datatable = tempLoadCon(con, source, temp_id, null, UniqueField);

            AddLogToTable(datatable);

            Session[myTable] = datatable;
            datatable.ExtendedProperties[PROPERTY_SORTING] = sort == null ? "" : sort;

        }

        /// <summary>
        /// Datatable adatok betöltése a lekérdezésből,
        /// a tábla tulajdonságainak és az egyedi mezőknek a beállítása
        /// </summary>
        public static DataTable tempLoadCon(SqlConnection con, SqlDataSource source, string temp_id, string selId,
            List<string> UniqueFields, bool removeDupliaction = false)
        {

            // selId is bound as an Int parameter under the first select parameter's name. Only the
            // first result table is used, and the connection is opened if needed but not closed
            // here.
            DataSet dataset = new DataSet();
            using (SqlCommand command = new SqlCommand(source.SelectCommand, con))
            {
                if (selId != null)
                {
                    command.Parameters.Add(source.SelectParameters[0].Name, SqlDbType.Int).Value = selId;
                }
                if (!(con.State == ConnectionState.Open)) con.Open();
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(dataset);
                }
            }
            DataTable datatable = dataset.Tables[0];
            setTableProperties(datatable, temp_id, removeDupliaction);



            // UniqueFields must not be null. Names that are not columns of the result are ignored.
            foreach (string column in UniqueFields)
            {
                if (datatable.Columns[column] != null)
                    datatable.Columns[column].Unique = true;
            }

            return datatable;
        }


        private static void setTableProperties(DataTable table, string temp_id, bool removeDupliaction = false)
        {
            

            // Duplicate IDs are removed first, because making a column holding duplicates unique
            // would fail.
            if (removeDupliaction)
                RemoveDuplication(ref table, temp_id);

            table.ExtendedProperties["ID"] = temp_id;
            table.ExtendedProperties["CHANGE"] = null;
            // Unique plus auto-increment with step 1 lets rows added in memory get new IDs that
            // cannot repeat an existing one.
            table.Columns[temp_id].Unique = true;
            table.Columns[temp_id].AutoIncrement = true;
            table.Columns[temp_id].AutoIncrementStep = 1;
        }
        private static void RemoveDuplication(ref DataTable table, string temp_id)
        {
            // IDs are joined into one string, each wrapped in brackets so that "1" is not found
            // inside "12". For IDs 3, 5, 3 the string becomes "[3][5]" and the second 3 is
            // removed; the first occurrence always stays.
            string ID_List = "";

            List<DataRow> delete_list = new List<DataRow>();

            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow item in table.Rows)
                {
                    if (ID_List.Contains("[" + item[temp_id]?.ToString() + "]"))
                    {
                        delete_list.Add(item);
                    }
                    else
                        ID_List += "[" + item[temp_id]?.ToString() + "]";
                }
            }

            // Rows are removed after the loop, because removing rows while enumerating the
            // collection throws.
            if (delete_list.Count > 0)
            {
                foreach (DataRow item in delete_list)
                    table.Rows.Remove(item);
            }
        }
        #endregion

        #region Gridview default(Kiválasztást, mutatást figyelő) a Données Panelel 
        /// <summary>
        /// GridView resetálása (DataSource vagy Session[MyTable] null vagy nem null)
        /// </summary>
        public void defaultGrid()
        {
            // Unbinds the grid without touching the session table.
            if (GridViewTemp != null)
            {
                GridViewTemp.DataSource = null;
                GridViewTemp.DataBind();
            }
        }


        /// <summary>
        /// GirdView, Session[myTable] rendezése (sorba állítása), SORTING érték alapján
        /// </summary>
        public void sort(DataTable table_n = null)
        {
            DataTable table;
            if (table_n == null)
            {
                var ses = Session[myTable];
                if (ses == null)
                    return;

                table = (DataTable)ses;
            }
            else
            {
                table = table_n;
            }

            if (table.ExtendedProperties[PROPERTY_SORTING] != null && table.ExtendedProperties[PROPERTY_SORTING].ToString().Length > 0)
            {
                string sorting = table.ExtendedProperties[PROPERTY_SORTING].ToString();
                DataView dv = new DataView(table);
                dv.Sort = sorting;

                DataTable table2 = dv.ToTable();

                // DataView.ToTable does not carry ExtendedProperties, so the ID, FKID, SORTING and
                // other keys are copied over by hand.
                foreach (object key in table.ExtendedProperties.Keys)
                    table2.ExtendedProperties.Add(key, table.ExtendedProperties[key]);

                Session[myTable] = table2;

                GridViewTemp.DataSource = table2.DefaultView;
                GridViewTemp.DataBind();
            }
        }
        #endregion
        #endregion
    }
}
