/*
 * Collects the SqlDataSource controls that sit at one fixed depth in a TabContainer: in each tab's
 * direct child controls, their child Panels, and those panels' direct children. The list follows
 * tab and control order and is empty when nothing matches.
 */
using AjaxControlToolkit;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.Classes
{
    public class SqlDataSource_Muveletek
    {

        /// <summary>
        /// Visszatér a temp controllokon belül elhelyezett source-ok listájával
        /// </summary>
        /// <param name="TBC"></param>
        /// <returns></returns>
        public static List<SqlDataSource> SQLDataSource_List_Return_In_GenList(TabContainer TBC)
        {
            List<SqlDataSource> ret_list = new List<SqlDataSource>();

            for (int i = 0; i < TBC.Tabs.Count; i++)
            {
                for (int j = 0; j < TBC.Tabs[i].Controls.Count; j++)
                {
                    for (int l = 0; l < TBC.Tabs[i].Controls[j].Controls.Count; l++)
                    {
                        if (TBC.Tabs[i].Controls[j].Controls[l] is System.Web.UI.WebControls.Panel)
                        {
                            for (int m = 0; m < ((System.Web.UI.WebControls.Panel)TBC.Tabs[i].Controls[j].Controls[l]).Controls.Count; m++)
                            {
                                Control temp = ((System.Web.UI.WebControls.Panel)TBC.Tabs[i].Controls[j].Controls[l]).Controls[m];
                                // Exact type comparison, so subclasses of SqlDataSource are
                                // skipped, while the Panel test above uses is and accepts
                                // subclasses.
                                if (temp.GetType() == typeof(SqlDataSource))
                                {
                                    ret_list.Add((SqlDataSource)temp);
                                }
                            }

                        }
                    }
                }
            }
            return ret_list;
        }

    }
}
