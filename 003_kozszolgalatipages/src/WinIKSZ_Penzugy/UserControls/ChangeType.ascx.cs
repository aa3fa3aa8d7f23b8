/*
 * Shows a modal popup listing the distinct values of one column (FieldName) taken from the data
 * set kept in session. The rows are limited to those whose EllFormaID appears in a comma list also
 * kept in session. The host must set FieldName, and optionally DefaultName, on each request before
 * the popup button is clicked. On a later request, getCheckedItem returns the texts the user
 * ticked.
 */
using Fuggvenyek;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.UserControls
{
    public class ChangeType : System.Web.UI.UserControl
    {
        String fieldName;
        String defaultName;

        protected System.Web.UI.WebControls.ImageButton ImageButtonCheckJogcimPopup;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlCheckJogcim;
        protected System.Web.UI.WebControls.ImageButton ImageButtonCheckJogcimPopupHidden;
        protected System.Web.UI.WebControls.Panel PanelCheckJogcimPopup;
        protected System.Web.UI.WebControls.Label LabelJogcimek;
        protected System.Web.UI.WebControls.Panel PanelJogcimek;
        protected System.Web.UI.WebControls.CheckBoxList CheckBoxListJogcimek;
        protected System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected System.Web.UI.WebControls.Label LblReturn;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderCheckJogcimPopup;

        /// <summary>
        /// Write-only; the field lives only for the current request, so the host sets it again each
        /// time.
        /// </summary>
        public String FieldName { set { fieldName = value; } }
        public String DefaultName { set { defaultName = value; } }

        public System.Web.UI.WebControls.ImageButton ButtonReturn { get { return ImageButtonReturn; } }
        protected void Page_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// With no data in session, a message is shown; with data present but no FieldName or no ID
        /// list, the control throws.
        /// </summary>
        protected void CheckJogcimPopupClick(object sender, System.Web.UI.ImageClickEventArgs e)
        {

            if (!SessionFunctions.isSelectedIDNull(UtalasiAdatokJaras.SESSION_ALL_PAR_IN_UTALAS))
            {
                object session_ktamogatasok = Session[EgyszeruUtalas.SESSION_KTamogatasok];
                if ((fieldName != null) && (session_ktamogatasok != null) && (session_ktamogatasok.ToString().Length > 0))
                {
                    
                    

                    ModalPopupExtenderCheckJogcimPopup.Show();


                    // A list such as "3,7" becomes {"3","7"}, which is compared as strings with
                    // EllFormaID.ToString().
                    String[] ell = session_ktamogatasok.ToString().Split(',');
                    dataLoad(ell);
                    

                }
                else
                {
                    throw new Exception("Rosszul inicializált usercontrol");
                }
            }
            else
            {
                MessageControlCheckJogcim.myInitPage("Nincs leválogatott adat", "450");
            }
        }

        private void dataLoad(String[] ell)
        {
            String Megnevezes = "Megnevezes";
            DataSet source = null;
            DataTable backup = null;

            DataTable Dtable = new DataTable();
            Dtable.Columns.Add(Megnevezes, typeof(String));
            DataSet ObjDs = SessionFunctions.getStaticSessionByID<DataSet>(UtalasiAdatokJaras.SESSION_ALL_PAR_IN_UTALAS);
            if (ObjDs != null)
            {
                // Works on a copy, so the session data set is not changed.
                source = ObjDs.Copy();
            }

            if (source != null)
            {
                foreach (DataTable dt in source.Tables)
                {
                    // Each matching row becomes a one-column Megnevezes row; a null field value is
                    // replaced by DefaultName, or "" when that is unset.
                    IEnumerable<DataRow> results = dt.AsEnumerable()
                                  .Where(item => ell == null || (ell.Contains(item["EllFormaID"].ToString())))
                                  .Select(item => Dtable.LoadDataRow(new object[] { (!item.IsNull(fieldName) ? item.Field<String>(fieldName) : (defaultName??"") )}, false));


                    IEnumerable<DataRow> matching = results;
                    if ((matching != null) && (matching.Count() > 0))
                    {
                        // ToTable(true) removes duplicates within this table before DBFuncs.Union
                        // merges it with the tables processed earlier.
                        backup = DBFuncs.Union<String>(matching.CopyToDataTable<DataRow>().DefaultView.ToTable(true), backup, Megnevezes);
                    }
                }

                if (backup != null)
                {
                    backup = backup.DefaultView.ToTable();

                    // ID beszúrása
                    DataColumn column = new DataColumn("ID") { DataType = System.Type.GetType("System.Int32"), AutoIncrement = true, AutoIncrementSeed = 1, AutoIncrementStep = 1 };
                    backup.Columns.Add(column);
                }

                
                // When nothing matched, the list keeps its previous data source, but DataBind
                // still runs.
                if (backup != null && backup.Rows.Count > 0)
                {
                    CheckBoxListJogcimek.DataSourceID = null;
                    CheckBoxListJogcimek.DataSource = backup;
                }

                CheckBoxListJogcimek.DataBind();
            }
        }

        protected void ReturnClick(object sender, System.Web.UI.ImageClickEventArgs e)
        {

        }

        /// <summary>
        /// Returns the texts of the checked items, or null rather than an empty array when none is
        /// checked.
        /// </summary>
        public String[] getCheckedItem()
        {
            IEnumerable<string> cbl_result = CheckBoxListJogcimek.Items.Cast<System.Web.UI.WebControls.ListItem>()
                                                  .Where(item => item.Selected == true)
                                                  .Select(item => item.Text);

            if (cbl_result != null && cbl_result.Count() > 0)
            {
                return cbl_result.ToArray();
                
            }
            return null;
        }

        
    }

}
