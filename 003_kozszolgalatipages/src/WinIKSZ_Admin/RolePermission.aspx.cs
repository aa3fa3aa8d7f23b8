/*
 * Lets an administrator view and change which rights, and which actions of those rights, a
 * selected group holds in the current module. The grid's edit command goes to RowEditing instead
 * of row editing. RowEditing has InitTree load the group's rights, nested under any permission
 * groups, into a checkbox tree. Each node's value remembers the box's loaded state. On save,
 * IsTrueChecked walks the tree and rejects inconsistent choices, and GetNodeSql collects
 * DELETE/INSERT statements only for boxes that differ from their loaded state. SaveTree runs the
 * whole script at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data.SqlClient;
using System.Data;
using System.Globalization;

namespace kozszolgalati.pages.WinIKSZ_Admin
{
    public partial class RolePermission : System.Web.UI.Page
    {
        /// <summary>
        /// Assigned from the page's master on every Page_Load; every handler below relies on it
        /// being set first.
        /// </summary>
        Szoc.WinIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterControl.ButtonNewVisible = false;
            
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, null, TabContainer2, PanelAdatok, "AdmCsoport", "T.CsoportID", dsMaster, IsPostBack);
            // The master control's edit handler is swapped for this page's RowEditing, so the edit
            // command loads the permission tree instead of opening the row for editing; removing
            // it first leaves a single edit handler.
            GridViewData.RowEditing -= MyMasterControl.RowEditing;
            GridViewData.RowEditing += RowEditing;
            TreeViewPermission.Attributes.Add("onclick", "postBackByObject(event)");
        }
        void RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Cancelling keeps the grid read-only; the row is only selected and its key made the
            // master control's current ID, which InitTree reads back.
            e.Cancel = true;
            GridViewData.SelectedIndex = e.NewEditIndex;
            MyMasterControl.setSelectedID(GridViewData.SelectedValue.ToString(), false);
            InitTree();
            MyMasterPage.clearMessage();
            ImageButtonMaster_CancelButton.Visible = LblMaster_CancelButton.Visible = ImageButtonMaster_EditButton.Visible = LblMaster_EditButton.Visible = true;
        }
        
        void InitTree()
        {
            // Prefers the master control's selected ID and falls back to the grid's selected key.
            string csopID = MyMasterControl.getSelectedID();
            if (csopID == null)
            {
                csopID = GridViewData.SelectedValue.ToString();
            }
            // The first result set has one row per visible right of the module and one of its
            // permission groups, matched when the right's GroupIDs contains ",ID,". PeermTip is 1
            // when the group holds the right in AdmJogCsop, plus 4 when any action of the right
            // has an AdmCsoportAction row for the group, giving 0, 1, 4 or 5. The ORDER BY keeps
            // rows of one permission group adjacent. The second set lists each action with
            // Jogosult 0 when such a row exists, otherwise 1.
            string sql = @"
                SELECT 
	                CsoportID
                    ,AG.Megnevezes AS CsoportNev,AG.ID AS GroupID
	                ,JOG.JogID,JOG.JogMegnevezes
                    ,CASE WHEN CS.Modul IS NOT NULL THEN CS.Modul | 1 ELSE 0 END AS M0 
                    ,CASE WHEN JOG.Modul IS NOT NULL THEN " + WebIKSZ.GetModulBit().ToString() + @" ELSE 0 END AS M1
                    , CASE WHEN EXISTS(SELECT 1 FROM AdmJogCsop WHERE CsoportID=@csop_id AND JogID=JOG.JogID) THEN 1 ELSE 0 END
                    + CASE WHEN EXISTS(
                        SELECT 1 FROM AdmCsoportAction ca 
                        LEFT OUTER JOIN AdmJogAction ja ON ca.JogActionID=ja.JogActionID 
                        WHERE ca.CsoportID=@csop_id AND ja.JogID=JOG.JogID
                    ) THEN 4 ELSE 0 END AS PeermTip
                FROM ADmcsoport CS
                LEFT OUTER JOIN AdmJog JOG ON JOG.Visible=1 AND JOG.Modul & " + WebIKSZ.GetModulBit().ToString() + @">0
                LEFT OUTER JOIN AdmPermissionGroup AG ON JOG.GroupIDs IS NOT NULL AND JOG.GroupIDs LIKE '%,'+CAST(AG.ID AS VARCHAR(10))+',%' AND AG.Modul & " + WebIKSZ.GetModulBit().ToString() + @">0
                WHERE CS.Visible=1 AND CS.CsoportID=@csop_id AND CS.Modul & " + WebIKSZ.GetModulBit().ToString() + @">0
	                AND Jog.JogID IS NOT NULL
                ORDER BY ISNULL(AG.Megnevezes,JogMegnevezes) ASC, JogMegnevezes ASC;

                SELECT AJ.JogActionID AS objId,AJ.JogID,AJ.Caption AS DisplayLabel
                   ,CASE WHEN CsoportID IS NOT NULL THEN 0 ELSE 1 END AS Jogosult
                FROM AdmJogAction AJ
                LEFT OUTER JOIN AdmCsoportAction csop ON CsoportID=@csop_id AND AJ.JogActionID=csop.JogActionID 
                LEFT OUTER JOIN AdmJog JOG ON AJ.JogID=JOG.JogID
                WHERE JOG.Visible=1 AND JOG.Modul & " + WebIKSZ.GetModulBit().ToString() + @">0 
                ORDER BY JogID";
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    cmd.Parameters.Add("@csop_id", System.Data.SqlDbType.NVarChar, -1).Value = csopID;
                    cn.Open();
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        adapter.Fill(ds);
                    }
                }
            }
            if (ds.Tables.Count > 0)
            {
                TreeViewPermission.Nodes.Clear();
                // The tree is rebuilt on every load; the root has no checkbox, so IsTrueChecked
                // starts at its children.
                TreeNode root = createNode(MyMasterPage.getModulName("") , "ROOT", false, false, false, false);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    string PermissionType = row["PeermTip"].ToString();
                    // A value that fails to parse stays 0 and shows as an unchecked right;
                    // anything above 5 is capped at 5.
                    int PType = 0;
                    try
                    {
                        PType = int.Parse(PermissionType);
                    }
                    catch (Exception) { }
                    if (PType > 5) PType = 5;
                    TreeNode groopnode = null;

                    string groopName = row["CsoportNev"].ToString();
                    bool groupExist = false;
                    // Only the last child of root is compared, so grouping depends on the query's
                    // ordering. A group node's value is GroupID plus its ID and has no underscore;
                    // IsTrueChecked uses that to tell groups from rights.
                    if (groopName.Length > 0)
                    {
                        if (root.ChildNodes.Count > 0 &&
                            groopName.Equals(root.ChildNodes[root.ChildNodes.Count - 1].Text))
                        {
                            groupExist = true;
                            groopnode = null;
                        }
                        else
                        {
                            groopnode = createNode(groopName, "GroupID" + row["GroupID"].ToString(), false, true, false, true);
                        }
                    }
                    else
                        groopnode = null;


                    TreeNode parent = null;
                    // The digit before the underscore records whether the group held the right
                    // when loaded (1 for PeermTip 1 or 5, 0 for 0 or 4), and the node starts
                    // checked exactly then. Example: PeermTip 5 for right 12 gives value 1_12,
                    // checked.
                    switch (PType)
                    {
                        case 1:
                            parent = createNode(row["JogMegnevezes"].ToString(), "1_" + row["JogID"].ToString(), false, true, true, false);
                            break;
                        case 4:
                        case 5:
                            parent = createNode(row["JogMegnevezes"].ToString(), (PType.ToString().Equals("4") ? "0" : "1") + "_" + row["JogID"].ToString(), false, true, (PType.ToString().Equals("4") ? false : true), false);
                            break;
                        case 0:
                            parent = createNode(row["JogMegnevezes"].ToString(), "0_" + row["JogID"].ToString(), false, true, false, false);
                            break;
                    }
                    DataTable childs = ds.Tables[1];
                    if (childs != null && childs.Rows.Count > 0)
                    {
                        // Each action becomes a child with value Jogosult_actionID_groupID, e.g.
                        // 1_17_3. It starts checked only when its right is checked and the group
                        // has no AdmCsoportAction row for it.
                        DataRow[] childrows = childs.Select("JogID=" + row["JogID"].ToString());
                        foreach (DataRow childrow in childrows)
                        {
                            string jog = childrow["Jogosult"].ToString();
                            TreeNode child = createNode(string.Format("<span  style='color:green'>{0}</span >",childrow["DisplayLabel"].ToString()), string.Format("{0}_{1}_{2}", jog, childrow["objId"].ToString(), csopID), false, true, (parent.Checked && jog.Equals("1")), false);
                            parent.ChildNodes.Add(child);
                        }
                    }
                    // A repeated group reuses the last group node. A right with no group goes
                    // straight under root. Otherwise the new group node is appended. A group
                    // starts checked when any of its rights does.
                    if (groupExist)
                    {
                        TreeNode group = root.ChildNodes[root.ChildNodes.Count - 1];
                        if (parent.Checked)
                        {
                            group.Checked = true;
                        }
                        group.ChildNodes.Add(parent);
                    }
                    else if (groopnode == null)
                        root.ChildNodes.Add(parent);
                    else
                    {
                        if (parent.Checked)
                        {
                            groopnode.Checked = true;
                        }
                        groopnode.ChildNodes.Add(parent);
                        root.ChildNodes.Add(groopnode);
                    }
                }

                // With no rows even the root is left out, and saving then produces no SQL.
                if (root.ChildNodes.Count > 0)
                {
                    TreeViewPermission.Nodes.Add(root);
                }
            }
            
            TreeViewPermission.DataBind();
        }

        /// <summary>
        /// The checkbox appears only when chk is set, and the node starts checked only when chk and
        /// check are both true; clicking the text only expands or collapses it.
        /// </summary>
        static TreeNode createNode(string nodeText, string nodeValue, bool populate, bool chk, bool check, bool collapse = true)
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
            if (chk & check) node.Checked = true;
            return node;
        }

        protected void ButtonSaveClick(object sender, EventArgs e)
        {
            string insertSql = "";
            // Nothing is saved when validation fails or when no box differs from its loaded state,
            // because the script is then empty.
            if (IsTrueChecked(out insertSql))
            {
                if (insertSql.Length > 0)
                {
                    SaveTree(insertSql);
                }
            }
        }

        protected void Master_CancelButton_Click(object sender, EventArgs e)
        {
            MyMasterPage.clearMessage();
        }
        void SaveTree(string InsertSql)
        {
            string csopID = MyMasterControl.getSelectedID();
            if (csopID == null)
            {
                csopID = GridViewData.SelectedValue.ToString();
            }
            // The whole collected script runs on one connection; an exception is shown on the
            // master page's label rather than rethrown.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                try
                {
                    Fuggvenyek.DBFuncs.execSqlcon(con, InsertSql, this.Page);
                    MyMasterPage.setLBLMessage(Fuggvenyek.Constants.SIKERES_MENTES);
                }
                catch (Exception exc)
                {
                    MyMasterPage.SetExceptionLabel(exc);
                }
            }
        }
        enum SaveType { AdmCsoportAction,AdmJogCsop}
        /// <summary>
        /// The right's AdmJogCsop row is rewritten when its check differs from the loaded digit.
        /// Each action is rewritten when the right or that action changed. An action counts as
        /// permitted when it is checked or its right is unchecked, so an AdmCsoportAction row is
        /// inserted only for an unchecked action under a checked right.
        /// </summary>
        void GetNodeSql(TreeNode node, ref string InsertAdmCsoportAction, ref string InsertAdmJogCsop)
        {
            string[] nodeValue = node.Value.Split('_');
            if (node.Checked ^ nodeValue[0][0].Equals('1'))
            {
                InsertAdmJogCsop += GetNodeSql(SaveType.AdmJogCsop, nodeValue[1], node.Checked);
            }
            
            if (node.ShowCheckBox.GetValueOrDefault() && node.ChildNodes.Count > 0)
            {
                foreach (TreeNode item in node.ChildNodes)
                {
                    string[] itemNodeValue = item.Value.Split('_');
                    if (node.Checked ^ nodeValue[0][0].Equals('1') || item.Checked ^ itemNodeValue[0][0].Equals('1'))
                    {
                        InsertAdmCsoportAction += GetNodeSql(SaveType.AdmCsoportAction, itemNodeValue[1], item.Checked || !node.Checked);
                    }
                }
            }
        }
        /// <summary>
        /// Reparses as a 64-bit integer in the invariant culture and prints it back, so only a
        /// plain number reaches the SQL text; anything else throws. Example: " +42 " becomes 42.
        /// </summary>
        static string ToSqlNumber(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Each statement deletes the pair before optionally inserting it, so it leaves at most one
        /// row. The group ID comes from the grid's selected key. AdmJogCsop rows also get the
        /// module ID as TipusID.
        /// </summary>
        string GetNodeSql(SaveType saveType, string objID,bool IsPermission)
        {
            string csopID = ToSqlNumber(GridViewData.SelectedValue.ToString());
            objID = ToSqlNumber(objID);
            string sql = "";
            if (saveType.Equals(SaveType.AdmCsoportAction))
            {
                sql = string.Format("DELETE FROM AdmCsoportAction WHERE CsoportID={0} AND JogActionID={1};\r\n", csopID, objID);
                if (!IsPermission)
                    sql += string.Format("INSERT INTO AdmCsoportAction (CsoportID, JogActionID) VALUES ({0},{1});\r\n", csopID, objID);
            }
            else if (saveType.Equals(SaveType.AdmJogCsop))
            {
                sql = string.Format("DELETE FROM AdmJogCsop WHERE CsoportID={0} AND JogID={1};\r\n", csopID, objID);
                if (IsPermission)
                    sql += string.Format("INSERT INTO AdmJogCsop (CsoportID, JogID,TipusID) VALUES ({0},{1},{2});\r\n", csopID, objID, MyMasterPage.getModulID());
            }
            return sql;
        }
        /// <summary>
        /// Returns false at the first invalid right, or for a checked group with no checked right,
        /// and InsertSql is then empty. A group's own checkbox never produces SQL.
        /// </summary>
        bool IsTrueChecked(out string InsertSql)
        {
            InsertSql = "";
            string InsertAdmCsoportAction = "";
            string InsertAdmJogCsop = "";
            bool ret = true;
            if (TreeViewPermission.Nodes.Count > 0)
            {
                TreeNode root = TreeViewPermission.Nodes[0];
                foreach (TreeNode item in root.ChildNodes)
                {
                    if (item.ShowCheckBox.GetValueOrDefault())
                    {
                        bool nodeIsSelected = item.Checked;
                        if (item.Value.IndexOf('_') < 0 && item.ChildNodes.Count > 0)
                        {
                            bool echilds = false;
                            foreach (TreeNode button in item.ChildNodes)
                            {
                                echilds |= button.Checked;
                                ret &= IsTrueAction(button);
                                if (!ret) return false;
                                // The accumulators are passed crosswise to GetNodeSql's
                                // parameters, so InsertAdmCsoportAction collects the AdmJogCsop
                                // statements; the final script therefore runs those first.
                                GetNodeSql(button, ref InsertAdmJogCsop, ref InsertAdmCsoportAction);
                            }
                            if (nodeIsSelected && !echilds)
                            {
                                MyMasterPage.setLBLMessage(string.Format("Az adott jogosultságcsoportra ({0}) akkor lehet jog, ha van érvényes hozzá tartozó jogosultság!", item.Text));
                                return false;
                            }
                        }
                        else
                        {
                            ret &= IsTrueAction(item);
                            if (!ret) return false;
                            GetNodeSql(item, ref InsertAdmJogCsop, ref InsertAdmCsoportAction);
                        }
                    }
                }
            }
            InsertSql = InsertAdmCsoportAction + InsertAdmJogCsop;
            return ret;
        }

        /// <summary>
        /// Fails, with a message naming both, when an unchecked right still has a checked action;
        /// checked rights and rights without actions pass.
        /// </summary>
        bool IsTrueAction(TreeNode node)
        {
            
            if (node.ShowCheckBox.GetValueOrDefault() && !node.Checked && node.ChildNodes.Count > 0)
            {
                foreach (TreeNode action in node.ChildNodes)
                {
                    if (action.Checked)
                    {
                        MyMasterPage.setLBLMessage(string.Format("Ha nincs megadva egy jogosultság ({0}), akkor a jogosultséghoz tartozó eseményre ({1}) se legyen megadva az engedély! ", node.Text, action.Text));
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
