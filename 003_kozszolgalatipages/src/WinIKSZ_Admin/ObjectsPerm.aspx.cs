/*
 * Edits the field and action permissions tied to the menu entry chosen in the SzukitoControlMaster
 * grid. Picking a row stores its HiddenFieldTag and HiddenFieldUrl values in Session.
 * BTNLoadPage_Click then opens that page through BrowseControlPage and, once a TabContainer has
 * been left in Session, levalogat walks its controls, flags which ones already have rows for the
 * stored JogID, and builds TreeViewPermission. Saving compares each checkbox with the state
 * encoded in its node value and runs one parameterised DELETE/INSERT batch in a transaction. The
 * two Session keys carry the state between postbacks, so nothing loads or saves until a row has
 * been selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;
using System.Xml;

using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.Fuggvenyek;
using BelneDex;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Admin
{
    public partial class ObjectsPerm : System.Web.UI.Page
    {
        /// <summary>
        /// Session keys: the first holds the selected row's tag, used as JogID in every query; the
        /// second holds that row's menu URL.
        /// </summary>
        private static readonly String SESSION_TAG_NAME = "SESSION_TAG_NAME";
        private static readonly String SESSION_MENU_URL = "SESSION_MENU_URL";


        private Szoc.WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterControl.ButtonNewVisible = false;

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
                                                    "MenuIKSZ", "T.MenuID", SzukitoControlMaster.DsMaster, IsPostBack);

            // Swaps the master control's RowEditing handler for this page's own. The edit image in
            // column 0 therefore selects the row and records its hidden values instead of starting
            // in-place editing.
            SzukitoControlMaster.Grid.RowEditing -= new System.Web.UI.WebControls.GridViewEditEventHandler(MyMasterPage.getMasterControl().RowEditing);
            SzukitoControlMaster.Grid.RowEditing += new System.Web.UI.WebControls.GridViewEditEventHandler(RowEditing);

            // Column and button setup runs only on the first request; on postbacks the grid column
            // and buttons keep these settings through view state.
            if (!IsPostBack)
            {
                initButton();
            }


            // Handlers are not kept between requests, so the browse and both find buttons are
            // re-wired on every load.
            BrowseControlPage.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNLoadPage_Click);



            SzukitoControlMaster.ButtonFind.Click += new ImageClickEventHandler(Master_FindButton_Click);
            SzukitoControlMaster.ButtonFindDelete.Click += new ImageClickEventHandler(Master_FindButton_Click);
        }

        private void initButton()
        {
            // Column 0 must be a CommandField, or the cast throws InvalidCastException. Its edit
            // button becomes a centred, 30-pixel, text-free image that RowEditing turns into a row
            // selector.
            CommandField commandField = (CommandField)SzukitoControlMaster.Grid.Columns[0];

            ((CommandField)SzukitoControlMaster.Grid.Columns[0]).EditText = "";
            ((CommandField)SzukitoControlMaster.Grid.Columns[0]).ButtonType = ButtonType.Image;
            ((CommandField)SzukitoControlMaster.Grid.Columns[0]).EditImageUrl = Szoc.WinIKSZ.Img_Select;
            ((CommandField)SzukitoControlMaster.Grid.Columns[0]).ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            ((CommandField)SzukitoControlMaster.Grid.Columns[0]).UpdateText = "";
            ((CommandField)SzukitoControlMaster.Grid.Columns[0]).CancelText = "";
            ((CommandField)SzukitoControlMaster.Grid.Columns[0]).Visible = true;
            ((CommandField)SzukitoControlMaster.Grid.Columns[0]).ItemStyle.Width = new Unit(30, UnitType.Pixel);



            ImageButtonMaster_EditButton.ImageUrl = Szoc.WinIKSZ.Img_Save;
            ImageButtonMaster_EditButton.ToolTip = Szoc.WinIKSZ.Img_Save_TEXT;
            // Both save buttons share the "InsAlapData" group but have CausesValidation false, so
            // clicking them runs no validators.
            ImageButtonMaster_EditButton.ValidationGroup = "InsAlapData";
            ImageButtonMaster_EditButton.CausesValidation = false;
            ImageButtonMaster_EditButtonYES.ValidationGroup = "InsAlapData";
            ImageButtonMaster_EditButtonYES.CausesValidation = false;



            ImageButtonMaster_CancelButton.ImageUrl = Szoc.WinIKSZ.Img_Cancel_POPUP2;
            ImageButtonMaster_CancelButton.ToolTip = Szoc.WinIKSZ.Img_Cancel2_text;
        }

        protected void ButtonSaveClick(Object sender, EventArgs e)
        {
            // The tree is hidden and cleared only when saveTree succeeds. On failure the tree and
            // any message saveTree set stay on screen.
            if (saveTree())
            {
                setLathatosag(false);
                MyMasterPage.clearMessage();
            }
        }

        
        /// <summary>
        /// Discards the tree without saving and clears the message area.
        /// </summary>
        public void Master_CancelButton_Click(Object sender, EventArgs e)
        {
            setLathatosag(false);

            MyMasterPage.clearMessage();
        }

        
        /// <summary>
        /// A new search changes the grid rows, so the tree built for the earlier selection is
        /// hidden and cleared.
        /// </summary>
        public void Master_FindButton_Click(Object sender, EventArgs e)
        {
            setLathatosag(false);
        }

        
        private void RowEditing(Object sender, GridViewEditEventArgs e)
        {
            // Cancelling keeps the grid out of edit mode; NewEditIndex is used only to select the
            // row and read its two hidden fields.
            e.Cancel = true;

            SzukitoControlMaster.Grid.SelectedIndex = e.NewEditIndex;

            GridViewRow selectedRow = SzukitoControlMaster.Grid.Rows[e.NewEditIndex];

            // saveTree and BTNLoadPage_Click read these values. The casts need each row to hold
            // HiddenField controls with these IDs; a null from FindControl would throw here.
            Session[SESSION_TAG_NAME] = ((HiddenField)selectedRow.FindControl("HiddenFieldTag")).Value;

            Session[SESSION_MENU_URL] = ((HiddenField)selectedRow.FindControl("HiddenFieldUrl")).Value;

            MyMasterPage.clearMessage();

            // The old tree belongs to the previously selected row, so it is cleared; otherwise a
            // save could write its changes under the new JogID.
            setLathatosag(false);
        }


        /// <summary>
        /// Shows or hides the save and cancel buttons with their labels. Hiding also empties
        /// TreeViewPermission, so saveTree then finds no nodes and returns true without touching
        /// the database.
        /// </summary>
        private void setLathatosag(Boolean vis = true)
        {
            ImageButtonMaster_EditButton.Visible = vis;
            LblMaster_EditButton.Visible = vis;

            ImageButtonMaster_CancelButton.Visible = vis;
            LblMaster_CancelButton.Visible = vis;

            if (!vis)
            {
                TreeViewPermission.Nodes.Clear();
            }
        }
        

        private static String addParam(List<SqlParameter> parameters, Object value)
        {
            String name = "@p" + parameters.Count;
            parameters.Add(new SqlParameter(name, value ?? DBNull.Value));
            return name;
        }

        /// <summary>
        /// Builds the SQL for one changed node: a DELETE of the existing row, then an INSERT only
        /// when the node is now checked. Unchecking therefore removes the permission, and checking
        /// replaces any earlier row. All five values are added as parameters on every call, even
        /// when a statement does not use one.
        /// </summary>
        private String fuzAdat(Boolean chk, Boolean field, String JogID, String Fieldname, String Datasetname, String DisplayLabel, String Required, List<SqlParameter> parameters)
        {
            String ret = "";

            String jog = addParam(parameters, JogID);
            String name = addParam(parameters, Fieldname);
            String dataset = addParam(parameters, Datasetname);
            String label = addParam(parameters, DisplayLabel);
            String req = addParam(parameters, Required);

            if (field)
            {
                // Each statement ends with a semicolon and a line break so that calls can be
                // concatenated into one batch.
                ret = String.Format("DELETE FROM AdmJogfield WHERE Fieldname={0} AND JogID={1} AND Datasetname={2};\r\n",
                                    name, jog, dataset);

                if (chk)
                {
                    ret += String.Format("INSERT INTO AdmJogfield (JogID, Fieldname, Datasetname, DisplayLabel, Required) VALUES ({0},{1},{2},{3},{4});\r\n",
                                         jog, name, dataset, label, req);
                }
            }
            else
            {
                ret = String.Format("DELETE FROM AdmJogAction WHERE Name={0} AND JogID={1} AND Datasetname={2};\r\n",
                                    name, jog, dataset);

                if (chk)
                {
                    // Actions store DisplayLabel in Caption and have no Required column, so the
                    // req parameter stays unused in this branch.
                    ret += String.Format("INSERT INTO AdmJogAction (JogID, Name, Datasetname, Caption) VALUES ({0},{1},{2},{3});\r\n",
                                         jog, name, dataset, label);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the SQL for one item node, or an empty string when its checkbox still matches
        /// the stored state.
        /// </summary>
        private String getNodeSql(TreeNode node, String roll, List<SqlParameter> parameters)
        {
            String output = "";

            // The parent is one of the roots built by addFieldsNode, whose value is "1" for fields
            // and "0" for actions.
            Boolean field = node.Parent.Value.Equals("1");

            String required = null;

            if (field)
            {

                if (node.ChildNodes.Count > 0)
                {
                    // Of the detail children, only the required child carries "0" or "1"; the name
                    // child is "2" and the dataset child "3", so this loop picks out the required
                    // flag. Action nodes keep null, which addParam sends as DBNull.
                    foreach (TreeNode ch in node.ChildNodes)
                    {
                        if (ch.Value.Equals("0") || ch.Value.Equals("1"))
                            required = ch.Value;
                    }
                }

            }

            // The value was built by addFieldNode as state_name_dataset_users. For
            // "1_Nev_Szemely_0", data[0]="1" means a row exists, data[1]="Nev", data[2]="Szemely",
            // and data[3]="0" means no group uses it.
            String[] data = node.Value.Split(new Char[] { '_' });

            // When a user group already refers to this permission and its checkbox was changed,
            // the whole save is aborted. The "Hiba:" prefix is the marker that saveTree looks for.
            if (data[3].Equals("1") && !stringCompare(data[0], node.Checked))
            {
                throw new Exception("Hiba:Már van rögzítve felhasználónak ilyen jogosultság; A módosítása nem lehetséges!");
            }

            // Example: with data[0]="0" and the box now checked, "1" differs from "0", so a DELETE
            // plus INSERT is emitted. With data[0]="1" and the box still checked, nothing is
            // emitted.
            if (!stringCompare(data[0], node.Checked))
            {
                output += fuzAdat(node.Checked, field, roll, data[1], data[2], node.Text, required, parameters);
            }


            return output;
        }


        /// <summary>
        /// Collects SQL from every item node under both roots into one string, with one shared
        /// parameter list, then runs it as a single command. Returns false without a message when
        /// no row was selected.
        /// </summary>
        private Boolean saveTree()
        {
            Object roll = Session[SESSION_TAG_NAME];

            if (roll == null)
            {
                return false;
            }


            String sql = "";
            List<SqlParameter> parameters = new List<SqlParameter>();

            try
            {
                foreach (TreeNode root in TreeViewPermission.Nodes)
                {
                    foreach (TreeNode node in root.ChildNodes)
                    {

                        sql += getNodeSql(node, roll.ToString(), parameters);

                    }
                }
            }
            catch (Exception e)
            {
                // The exception message replaces the collected SQL, so the "Hiba:" check below
                // sees it in place of the batch.
                sql = e.Message;
            }

            // An empty string means no checkbox changed, so success is reported without opening a
            // connection.
            if (sql.ToString().Length == 0)
            {
                return true;
            }
            else if (sql.Length > 5 && sql.Substring(0, 5).Equals("Hiba:"))
            {
                MyMasterPage.setLBLMessage(Constants.SIKERTELEN_MENTES + " :<br />" + sql, false);
                return false;
            }




            // All statements share one transaction. Either every DELETE and INSERT is committed,
            // or after a failure all are rolled back and the full exception text is shown.
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                using (SqlCommand command = new SqlCommand(sql.ToString(), conn))
                {
                    conn.Open();

                    SqlTransaction tran = conn.BeginTransaction();

                    command.Transaction = tran;
                    command.Parameters.AddRange(parameters.ToArray());

                    try
                    {
                        command.ExecuteNonQuery();
                        tran.Commit();
                        MyMasterPage.setLBLMessage(Constants.SIKERES_MENTES, false);
                    }
                    catch (Exception e2)
                    {
                        tran.Rollback();
                        MyMasterPage.setLBLMessage(Constants.SIKERTELEN_MENTES + " :<br />" + e2.ToString(), false);
                        return false;
                    }
                    finally
                    {
                        tran.Dispose();
                    }
                }
            }



            return true;
        }



        /// <summary>
        /// Maps a checkbox state to the "1"/"0" characters used in node values.
        /// </summary>
        private String boolToChar(Boolean str)
        {
            return (str ? "1" : "0");
        }

        /// <summary>
        /// Returns true when the stored flag equals the current checkbox state. With the optional
        /// second state the expected text has two characters: (true, false) must match "10".
        /// getNodeSql uses only the one-state form.
        /// </summary>
        private Boolean stringCompare(String bit, Boolean nodeChecked, Boolean? nodeChecked2 = null)
        {
            String str = boolToChar(nodeChecked);


            if (nodeChecked2.HasValue && nodeChecked2.Value == true)
            {
                str += "1";
            }
            else if (nodeChecked2.HasValue && nodeChecked2.Value == false)
            {
                str += "0";
            }

            if (bit.Equals(str))
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// True when any row has both the given Name and Datasetname. Tables 0 and 2 alias
        /// Fieldname as Name, so one filter serves all four result tables.
        /// </summary>
        private Boolean findItem(DataTable table, String key, String key2)
        {
            DataRow[] foundRows = table.Select("Name='" + key + "' AND Datasetname='" + key2 + "'");
            return (foundRows.Length > 0);
        }


        /// <summary>
        /// Needs a selected row. It opens that row's page through BrowseControlPage and builds the
        /// permission tree only when the browse control reports browse mode and a TabContainer is
        /// waiting in Session under MasterControl.SESSION_TABCONTAINER.
        /// </summary>
        protected void BTNLoadPage_Click(object sender, EventArgs e)
        {
            Hashtable labelControls = new Hashtable();
            Hashtable validatorControls = new Hashtable();

            LinkedList<ControlItem> items_of_fields = new LinkedList<ControlItem>();


            Object roll = Session[SESSION_TAG_NAME];

            if (roll == null)
            {
                MyMasterPage.setLBLMessage("Nincs kijelölve sor!<br />Tedd meg és próbáld újra!", false);
                return;
            }

            Object url = Session[SESSION_MENU_URL];

            if (url != null)
            {
                // The stored URL's "~/" becomes "../" behind the fixed prefix, and "?MODAL=1" is
                // appended below; for example, "~/pages/X.aspx" becomes the prefix followed by
                // "../pages/X.aspx".
                String path = "../../../../../../../" + url.ToString().Replace("~/", "../");

                BrowseControlPage.browseWindow(this, sender, path + "?MODAL=1", PanelAdatok, MyMasterControl.getPanelBTN(), BrowseControl.STR_IMAGE_MOVE_RIGHT_URL);
            }



            if (BrowseControlPage.isBrowseMode(sender) && Session[MasterControl.SESSION_TABCONTAINER] != null)
            {

                TabContainer MyTabContainer = (TabContainer)Session[MasterControl.SESSION_TABCONTAINER];

                if (Session[MasterControl.SESSION_TABCONTAINER_MASTER] != null)
                {

                    TabContainer tabCountainerMaster = (TabContainer)Session[MasterControl.SESSION_TABCONTAINER_MASTER];

                    // The i-- cancels the i++, so the loop always takes Tabs[0] and stops only
                    // when the master container's Tabs count is 0. The master tabs are merged into
                    // MyTabContainer so that levalogat sees both sets.
                    for (int i= 0; i< tabCountainerMaster.Tabs.Count; i++)
                    {
                        MyTabContainer.Tabs.Add(tabCountainerMaster.Tabs[0]);
                        i--;
                    }
                }

                levalogat( MyTabContainer);

                // Save and cancel appear only after a tree has been built.
                setLathatosag(true);
            }


            // Both Session containers are cleared on every call, so a later click cannot build a
            // tree from a page shown earlier.
            Session[MasterControl.SESSION_TABCONTAINER] = null;
            Session[MasterControl.SESSION_TABCONTAINER_MASTER] = null;

        }

        /// <summary>
        /// Builds TreeViewPermission for the JogID in Session. It reads four result sets, collects
        /// permission items from the tab controls, flags each one as stored and/or used by a group,
        /// and then adds the fields and actions roots.
        /// </summary>
        private void levalogat(TabContainer MyTabContainer)
        {
            Hashtable labelControls = new Hashtable();
            Hashtable validatorControls = new Hashtable();

            LinkedList<ControlItem> items_of_fields = new LinkedList<ControlItem>();
            LinkedList<ControlItem> actions = new LinkedList<ControlItem>();

            Object roll = Session[SESSION_TAG_NAME];

            if (roll != null)
            {
               

                // The SELECTs fill ds.Tables[0] to [3] in order: field rows for this JogID, action
                // rows, field rows referenced from AdmCsoportField, and action rows referenced
                // from AdmCsoportAction. The last two set the group flag that makes getNodeSql
                // refuse changes.
                String sql = " SELECT Fieldname AS Name, Datasetname FROM AdmJogfield WHERE JogID=@JogID; "
                             + " SELECT Name,Datasetname FROM AdmJogAction WHERE JogID=@JogID; "
                              + " SELECT Fieldname AS Name, Datasetname FROM AdmCsoportField LEFT OUTER JOIN  "
                        + "AdmJogfield ON AdmCsoportField.JogfieldID= AdmJogfield.JogfieldID WHERE AdmJogfield.JogID=@JogID; "
                        + " SELECT Name,Datasetname FROM AdmCsoportAction LEFT OUTER JOIN  "
                        + " AdmJogAction ON AdmCsoportAction.JogActionID= AdmJogAction.JogActionID WHERE AdmJogAction.JogID=@JogID; ";


                DataSet ds = new DataSet();
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {

                        // A size of -1 sends nvarchar(max), and the one @JogID parameter serves
                        // all four statements.
                        cmd.Parameters.Add("@JogID", SqlDbType.NVarChar, -1).Value = roll;

                        conn.Open();

                        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        {
                            adapter.Fill(ds);
                        }

                    }
                }


                // Only a fixed depth is searched. The tab panel's children have their own children
                // checked for XmlDataSource, and the children of those are checked for inputs,
                // validators and labels; controls nested deeper are not collected.
                foreach (AjaxControlToolkit.TabPanel tp1 in MyTabContainer.Tabs)
                {
                    foreach (Control control1 in tp1.Controls)
                    {
                        foreach (Control control in control1.Controls)
                        {
                            if (control is XmlDataSource)
                                selectXml(actions, (XmlDataSource)control);

                            foreach (Control c in control.Controls)
                            {

                                if ((c is BelneDex.TextBoxDB || c is BelneDex.TextBoxInPairs || c is BelneDex.DropDownListDB))
                                {
                                    // The name falls back to the bound Field and the dataset to
                                    // KSZH_Future.FIX_DATASET_NAME; controls whose resulting name
                                    // is empty are skipped.
                                    String fieldname = ((BelneDex.Calsses.InterfaceControls)c).PermissionName;
                                    if (fieldname == null || fieldname.Length == 0)
                                        fieldname = ((BelneDex.Calsses.InterfaceControls)c).Field;

                                    String dataset = ((BelneDex.Calsses.InterfaceControls)c).SqlSource;
                                    if (dataset == null || dataset.Length == 0)
                                        dataset = KSZH_Future.FIX_DATASET_NAME;


                                    if (fieldname.Length > 0)
                                    {
                                        ControlItem item = new ControlItem(c.ID, fieldname, dataset);

                                        String label = ((BelneDex.Calsses.InterfaceControls)c).LabelID;
                                        // Without an explicit LabelID, the label is looked up as
                                        // "Label" plus the field name; Field "Nev" gives
                                        // "LabelNev".
                                        if (label.Length > 0)
                                            item.setLabel_id(label);
                                        else
                                            item.setLabel_id("Label" + ((BelneDex.Calsses.InterfaceControls)c).Field);

                                        items_of_fields.AddLast(item);
                                    }



                                }

                                // This test is separate from the one above. Checkbox items take
                                // their tree text from their own Text, and validators and labels
                                // are reached only through the else branches below.
                                if (c is BelneDex.GraphicalCheckBox)
                                {
                                    String fieldname = ((BelneDex.Calsses.InterfaceControls)c).PermissionName;
                                    if (fieldname == null || fieldname.Length == 0)
                                        fieldname = ((BelneDex.Calsses.InterfaceControls)c).Field;

                                    String dataset = ((BelneDex.Calsses.InterfaceControls)c).SqlSource;
                                    if (dataset == null || dataset.Length == 0)
                                        dataset = KSZH_Future.FIX_DATASET_NAME;


                                    if (fieldname.Length > 0)
                                    {
                                        ControlItem item = new ControlItem(c.ID, fieldname, dataset);

                                        item.setItem_text(((GraphicalCheckBox)c).Text);

                                        items_of_fields.AddLast(item);
                                    }

                                }
                                else if (c is RequiredFieldValidator)
                                {
                                    // Hashtable.Add throws ArgumentException on a duplicate key,
                                    // so two required validators for one control, or two labels
                                    // with one ID, stop the walk.
                                    validatorControls.Add(((RequiredFieldValidator)c).ControlToValidate, ((RequiredFieldValidator)c).ErrorMessage);
                                }
                                else if (c is Label)
                                {
                                    String val = ((Label)c).Text;

                                    if (val.Length > 0)
                                        labelControls.Add(c.ID, val);
                                }

                            }
                        }
                    }
                }

                // This second pass runs once all labels and validators are known. An item is
                // required when any RequiredFieldValidator targets its control ID, takes its
                // label's text when one is found, and is flagged from tables 0 and 2.
                foreach (ControlItem item in items_of_fields)
                {
                    Object required = validatorControls[item.getId()];
                    if (required != null)
                    {
                        item.setRequied(true);
                    }


                    if (item.getLabel_id() != null)
                    {
                        Object text = labelControls[item.getLabel_id()];

                        if (text != null)
                        {
                            item.setItem_text(text.ToString());
                        }
                    }
                    
                    if(findItem(ds.Tables[0], item.getPermission_name(), item.getPermission_dataset()))
                    {
                        item.setIsItemInDatabase(true);
                    }

                    if (findItem(ds.Tables[2], item.getPermission_name(), item.getPermission_dataset()))
                    {
                        item.setIsUsersItem(true);
                    }

                }
                
                
                // Actions come from XML elements, so only the stored flag from table 1 and the
                // group flag from table 3 are set on them.
                foreach (ControlItem action in actions)
                {
                    if (findItem(ds.Tables[1], action.getPermission_name(), action.getPermission_dataset()))
                    {
                        action.setIsItemInDatabase(true);
                    }

                    if (findItem(ds.Tables[3], action.getPermission_name(), action.getPermission_dataset()))
                    {
                        action.setIsUsersItem(true);
                    }
                }

                // The fields root is added before the actions root, and saveTree walks both in
                // that order.
                TreeViewPermission.Nodes.Clear();

                addFieldsNode(true, TreeViewPermission, items_of_fields);
                addFieldsNode(false, TreeViewPermission, actions);

                TreeViewPermission.DataBind();
            }
        }

        /// <summary>
        /// Clicking the node expands it. A checkbox shows only when chk is true, and starts ticked
        /// only when check is also true, that is, when a permission row already exists.
        /// </summary>
        private static TreeNode createNode(String nodeText, String nodeValue, Boolean populate, Boolean chk, Boolean check, Boolean collapse = true)
        {
            TreeNode node = new TreeNode();

            if (collapse)
                node.CollapseAll();
            else
                node.ExpandAll();


            node.Text = nodeText;
            node.Value = nodeValue;
            node.PopulateOnDemand = populate;
            node.SelectAction = TreeNodeSelectAction.Expand;
            node.ShowCheckBox = chk;


            if (chk && check)
            {
                node.Checked = true;
            }

            return node;
        }

        private void addFieldsNode(Boolean field, TreeView node, LinkedList<ControlItem> controls)
        {
            // getNodeSql reads this root value through node.Parent to choose between AdmJogfield
            // and AdmJogAction.
            TreeNode node2 = createNode((field ? "Mezők" : "Akciók"), (field ? "1" : "0"), false, false, false);

            foreach (ControlItem item in controls)
            {
                addFieldNode(field, node2, item);
            }

            node.Nodes.Add(node2);
        }


        private void addFieldNode(Boolean field, TreeNode node, ControlItem item)
        {

            // Encoding the stored state into the node value lets a save compare the current
            // checkbox with what the database held when the tree was built.
            String isItemInDatabase = (item.getIsItemInDatabase() ? "1" : "0");
            String isUsers = (item.getIsUsersItem() ? "1" : "0");

            String roll = isItemInDatabase + "_" + item.getPermission_name() + "_" + item.getPermission_dataset() + "_" + isUsers;

            // Items with no text are left out of the tree, so they can never be saved.
            if (item.getItem_text().Length > 0)
            {
                TreeNode node2 = createNode(item.getItem_text(), roll, false, true, item.getIsItemInDatabase());



                String fieldName = item.getPermission_name();
                // The detail children use values "2" and "3", leaving "0"/"1" to the required
                // child that getNodeSql looks for.
                TreeNode node3 = createNode("Mező: " + fieldName, "2", false, false, false);
                node2.ChildNodes.Add(node3);

                String dataset = item.getPermission_dataset();
                if (dataset.Length > 0)
                {
                    node3 = createNode("Kurzor tábla: " + dataset, "3", false, false, false);
                    node2.ChildNodes.Add(node3);
                }


                if (field)
                {

                    String required = "Nem";
                    String value = "0";
                    if (item.getRequied())
                    {
                        required = "Igen";
                        value = "1";
                    }

                    node3 = createNode("Kötelező: " + required, value, false, false, false);
                    node2.ChildNodes.Add(node3);
                }

                node.ChildNodes.Add(node2);
            }

        }



        /// <summary>
        /// Reads every Element node at any depth of the source document. An element becomes an
        /// action only when both Caption and Name are non-empty; an absent Datasetname stays empty.
        /// </summary>
        private static void selectXml(LinkedList<ControlItem> actions, XmlDataSource source)
        {

            XmlDocument doc = new XmlDocument();

            doc = source.GetXmlDocument();

            string xPathString = "//Element";

            XmlNodeList nodes = doc.SelectNodes(xPathString);

            foreach (XmlNode node in nodes)
            {

                String caption = ((XmlElement)node).GetAttribute("Caption");
                if (caption == null) caption = "";

                String name = ((XmlElement)node).GetAttribute("Name");
                if (name == null) name = "";

                String datasetname = ((XmlElement)node).GetAttribute("Datasetname");
                if (datasetname == null) datasetname = "";

                if (caption.Length > 0 && name.Length > 0)
                {

                    // Actions have no control behind them, so the id is a fixed "0". It is never
                    // looked up, because actions skip the validator and label pass.
                    ControlItem item = new ControlItem("0", name, datasetname);
                    item.setItem_text(caption);

                    actions.AddLast(item);


                }


            }
        }



        /// <summary>
        /// Holds one permission candidate while levalogat builds the tree. It carries the control
        /// ID for validator lookup, the label ID for text, the name and dataset that identify the
        /// database row, and the stored, required and group flags that addFieldNode encodes.
        /// </summary>
        private class ControlItem
        {
            private String id;
            private String label_id;


            private String permission_name;
            private String permission_dataset;


            private Boolean requied;
            private Boolean isItemInDatabase;

            private Boolean isUsersItem;


            private String item_text;

            public ControlItem(String id, String permission_name, String permission_dataset)
            {
                this.id = id;
                this.permission_name = permission_name;
                this.permission_dataset = permission_dataset;

                label_id = null;
                requied = false;
                isItemInDatabase = false;
                item_text = "";

                isUsersItem = false;
            }

            public String toString()
            {
                return id + " : " + label_id + " : " + permission_name + " : " + permission_dataset + " : " + requied.ToString() + " : " + isItemInDatabase.ToString() + " ;\r\n ";
            }

            public String getId()
            {
                return id;
            }
            public String getLabel_id()
            {
                return label_id;
            }


            public String getPermission_name()
            {
                return permission_name;
            }
            public String getPermission_dataset()
            {
                return permission_dataset;
            }

            public String getItem_text()
            {
                return item_text;
            }

            public Boolean getIsItemInDatabase()
            {
                return isItemInDatabase;
            }



            public Boolean getRequied()
            {
                return requied;
            }

            public Boolean getIsUsersItem()
            {
                return isUsersItem;
            }

            public void setItem_text(String item_text)
            {
                this.item_text = item_text;
            }

            public void setRequied(Boolean requied)
            {
                this.requied = requied;
            }

            public void setIsItemInDatabase(Boolean isItemInDatabase)
            {
                this.isItemInDatabase = isItemInDatabase;
            }

            public void setLabel_id(String label_id)
            {
                this.label_id = label_id;
            }

            public void setIsUsersItem(Boolean isUsersItem)
            {
                this.isUsersItem = isUsersItem;
            }

        }
    }





}
