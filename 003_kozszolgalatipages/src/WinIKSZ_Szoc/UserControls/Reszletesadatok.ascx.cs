/*
 * Builds a read-only details panel from parallel arrays of captions, column names and widths, then
 * fills it from the first row a data source returns. myInitPage must run first: it adds a caption
 * and a disabled TextBoxDB per field to TabPanel0, each holding its column in Field. ShowAdatok
 * runs the select, fills every such box by column type and shows the panel. The OK button hides
 * the panel again.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using System.Data.SqlClient;
using System.Data;
using Fuggvenyek;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class Reszletesadatok : System.Web.UI.UserControl
    {
        public static readonly string TEXTBOX_HALF_ID = "TextBoxDB";
        private Szoc.WinIKSZ MyMaster;
        private Page Mainpage;

        public Panel GetReszltes()
        {
            return PanelReszletes;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ImageButtonOk.ImageUrl = Szoc.WinIKSZ.Img_OK_POPUP;
            
            // The handler is attached on every load because event subscriptions made in code are
            // not kept across postbacks.
            ImageButtonOk.Click += ImageButtonOk_Click;
        }

        private void ImageButtonOk_Click(object sender, ImageClickEventArgs e)
        {
            PanelReszletes.Visible = false;
        }

        /// <summary>
        /// fields and fieldwidths are read at fieldnames' indexes, so a shorter array throws
        /// IndexOutOfRangeException. Each field becomes a table row with a caption, a line break
        /// and a box capped at 200 characters. These controls are created at runtime, so they exist
        /// only on requests where this runs before ShowAdatok.
        /// </summary>
        public void myInitPage(Page page, Szoc.WinIKSZ Master, string[] fieldnames, string[] fields, int[] fieldwidths)
        {
            MyMaster = Master;
            Mainpage = page;
            TabPanel0.Controls.Add(new LiteralControl("<br/><table>"));
            for (int i = 0; i < fieldnames.Length; i++)
            {
                TabPanel0.Controls.Add(new LiteralControl("<tr>"));
                TabPanel0.Controls.Add(new LiteralControl("<td align='left'>"));
                TabPanel0.Controls.Add(new LiteralControl("<div class='control_div3'><div class='control_div2'>"));
                TabPanel0.Controls.Add(createAdvancedLabel(fieldnames[i]));
                TabPanel0.Controls.Add(new LiteralControl("<br />"));
                TabPanel0.Controls.Add(createAdvancedText(fields[i], 200, fieldwidths[i]));                
                TabPanel0.Controls.Add(new LiteralControl("</div></div>"));
                TabPanel0.Controls.Add(new LiteralControl("</td>"));
                TabPanel0.Controls.Add(new LiteralControl("</tr>"));
            }
            Controls.Add(new LiteralControl("</table>"));
            DesignFunctions.setPanelColor(PanelReszletes, false);
        }

        public void ShowAdatok(SqlDataSource ShowDatasource, int ID, string Idname)
        {
            // Idname must name a declared select parameter; the ID is passed in through its
            // DefaultValue.
            ShowDatasource.SelectParameters[Idname].DefaultValue = ID.ToString();
            string sql = ShowDatasource.SelectCommand;
            SqlDataAdapter sda;
            DataTable dt = new DataTable();
            using (SqlConnection cn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                using (SqlCommand aCommand = new SqlCommand(sql, cn))
                {
                    // DBFuncs.replaceParInSqlCommand receives the data source, and its
                    // SelectCommand is read again afterwards as the command text; the command gets
                    // no SqlParameters.
                    if (ShowDatasource.SelectParameters.Count > 0)
                        DBFuncs.replaceParInSqlCommand(ShowDatasource);
                    String str = ShowDatasource.SelectCommand;
                    aCommand.CommandText = str;
                    cn.Open();
                    sda = new SqlDataAdapter(aCommand);
                    sda.Fill(dt);
                    aCommand.Parameters.Clear();
                }
            }

            // With no row the text boxes keep their earlier values, yet the panel is still shown.
            if (dt.Rows.Count != 0)
            {
                DataRow row = dt.Rows[0];
                // Only direct children of TabPanel0 are scanned, which is where myInitPage puts
                // the text boxes.
                for (int i = 0; i < TabPanel0.Controls.Count; i++)
                {
                    if (TabPanel0.Controls[i] is TextBoxDB)
                    {
                        string colname = ((TextBoxDB)TabPanel0.Controls[i]).Field;
                        if (colname == null || colname == "")
                            ((TextBoxDB)TabPanel0.Controls[i]).Text = "";
                        else
                        {
                            // row[colname] throws when the result lacks that column, so every
                            // Field must be a column the select returns.
                            string value = row[colname].ToString();
                            // Integer and string columns are shown as returned. Decimals pass
                            // through double, so 12.50 shows as 12.5 and NULL shows as empty. A
                            // column of any other type leaves the box unchanged.
                            if (dt.Columns[colname].DataType == typeof(int) || dt.Columns[colname].DataType == typeof(Int16) ||
                                dt.Columns[colname].DataType == typeof(Int32) || dt.Columns[colname].DataType == typeof(long))
                            {
                                ((TextBoxDB)TabPanel0.Controls[i]).Text = row[colname].ToString();
                            }
                            else if (dt.Columns[colname].DataType == typeof(DateTime))
                            {
                                // DateTime values go through the ToDateFormat extension with
                                // dateOnly, true by default, and a flag for whether the box's
                                // ColumnType is "DateTime2".
                                bool dateOnly = true;
                                if (!String.IsNullOrEmpty(((TextBoxDB)TabPanel0.Controls[i]).ColumnType))
                                {
                                    dateOnly = ((TextBoxDB)TabPanel0.Controls[i]).Equals("ColumnType");
                                }
                                ((TextBoxDB)TabPanel0.Controls[i]).Text = value.ToDateFormat(dateOnly, ((TextBoxDB)TabPanel0.Controls[i]).ColumnType.Equals("DateTime2"));
                            }
                            else if (dt.Columns[colname].DataType == typeof(decimal))
                            {
                                ((TextBoxDB)TabPanel0.Controls[i]).Text = row[colname] == DBNull.Value ? "" : Convert.ToDouble(value).ToString();
                            }
                            else if (dt.Columns[colname].DataType == typeof(string))
                            {
                                ((TextBoxDB)TabPanel0.Controls[i]).Text = row[colname].ToString();
                            }
                        }
                    }
                }
                
            }
            PanelReszletes.Visible = true;
        }

        private Label createAdvancedLabel(string label)
        {
            Label l = new Label();
            l.Text = label;
            return l;
        }

        /// <summary>
        /// Builds a disabled TextBoxDB bound to column id, with Kotelezo 1 and the given pixel
        /// width; MaxLength is applied only when positive.
        /// </summary>
        private TextBoxDB createAdvancedText(string id, int MaxLength, int with = 200)
        {
            TextBoxDB t = new TextBoxDB();
            // For id "Nev" the ID becomes "TextBoxDBNev_Nev"; a null or empty id gives just
            // "TextBoxDB".
            t.ID = TEXTBOX_HALF_ID + (String.IsNullOrEmpty(id) ? "" : id + "_") + id;
            t.Field = id;
            t.Text = "";
            t.Visible = true;
            t.Enabled = false;
            t.Kotelezo = 1;
            t.Width = Unit.Pixel(with);
            if (MaxLength > 0)
            {
                t.MaxLength = MaxLength;
            }
            return t;
        }
}
}
