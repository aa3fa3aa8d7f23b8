/*
 * Handles two image-button events on a page and offers a helper that copies query rows into a
 * table with a fixed column order. Refresh opens a database connection, reloads data through
 * setJoinedData, and shows the transfer button only if the "ButtonTransfer" validators pass.
 * Transfer requires a street or a lot number and a chosen town. It looks up that town's connection
 * string in adatok.JarasVarosai, passes the connection to findAndStoreKey, then opens the
 * change-database popup, reporting any error through the master page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {
        /// <summary>
        /// Values are passed by position, so new_table's columns must follow this order with
        /// compatible types; a DBNull FieldID makes Field&lt;int&gt; throw.
        /// </summary>
        private DataTable transformTable(DataTable source, DataTable new_table)
        {
            // A null table on either side gives null rather than an empty table.
            if (source == null || new_table == null) 
            {
                return null;
            }
            var loadedRows = from item in source.AsEnumerable()
                       select new_table.LoadDataRow(new object[]{
                                item.Field<int>("FieldID"),
                                item.Field<DateTime?>("Datum"),
                                item.Field<string>("EllFormaTeljesNev"),
                                item.Field<DateTime?>("ElutasitasDatum"),
                                item.Field<DateTime?>("HatKelte"),
                                item.Field<string>("Ugyiratszam"),
                                item.Field<string>("DolgozoNev"),
                                item.Field<string>("FieldName")
                                }, false);
            // The query is lazy, so rows are loaded into new_table only here; an empty source
            // yields an empty table with new_table's columns.
            if (source.Rows.Count == 0)
            {
                // CopyToDataTable throws on an empty sequence, so the schema-only clone covers
                // that case.
                return new_table.Clone();
            }
            return loadedRows.CopyToDataTable<DataRow>();
        }

        private void ImageButtonRefresh_Click(object sender, ImageClickEventArgs e) 
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                setJoinedData(conn);
                // Validation runs after the data reload, so the transfer button appears only for
                // the current input.
                Page.Validate("ButtonTransfer");
                if (Page.IsValid) 
                    setImageTransferVisible(true);
            }
        }

        private void ImageButtonTransfer_Click(object sender, ImageClickEventArgs e) 
        {
            MyMasterPage.setLBLMessage("", false);
            if (InputPairsButtonUtcaNev.Text.Length == 0 && InputTextSimpleHelyrajziszam.Text.Length == 0) 
            {
                MyMasterPage.setLBLMessage("Vagy az utca, vagy a helyrajzi szám kötelező", false);
                return;
            }

            try
            {
                // Index 0 counts as no selection, as does a missing town list.
                if (adatok.JarasVarosai != null && InputDropDownSimpleTowns.SelectedIndex > 0)
                {
                    // The town is matched on its exact Name text, and the first match's connection
                    // is used; with no match the lookup is skipped but the popup still opens.
                    var connstring = from item in adatok.JarasVarosai.AsEnumerable().Where(item => item["Name"].ToString().Equals(InputDropDownSimpleTowns.Text))
                                     select item["Connection"].ToString();
                    if (connstring != null && connstring.Count() > 0)
                    {
                        using (SqlConnection tempConn = new SqlConnection(connstring.First()))
                        {
                            findAndStoreKey(tempConn);
                        }
                    }

                }
                else 
                {
                    MyMasterPage.setLBLMessage("A cél adatbázis kiválasztása kötelező!", false);
                    return;
                }
                ModalPopupExtenderChangeNewDatabase.Show();
                TabContainerChangeNewDatabase.TabIndex = 0;
                LabelTransferError.Text = "";
            }
            catch (Exception ex) 
            {
                // The popup is not shown when an error occurs.
                MyMasterPage.setLBLMessage(ex.Message, false);
                return;
            }
            // Any exception above is reported and stops the handler before this line.
            ImageButtonChangeNewDatabase.Attributes.Add("Style", "this.disabled = true;");
        }
    }
}
