/*
 * Holds what one TempControl needs in order to be reloaded: tab panel name, data source, data
 * table name, foreign key, temp id, post id and a master reference, each with a get/set pair or a
 * property. reloadTempControl is the only member that acts; it uses the stored control, source and
 * temp id.
 */
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace kozszolgalati.Classes
{
    public class TempOperation
    {

        private string tab_panel_name = null;
        private TempControl temp_control = null;

        public string Tab_Panel_Name
        {
            get
            {
                return tab_panel_name;
            }
            set
            {
                tab_panel_name = value;
            }
        }

        public kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl getTempControl()
        {
            return temp_control;
        }
        public void setTemp_control(TempControl temp_control)
        {
            this.temp_control = temp_control;
        }
        private SqlDataSource source = null;
        public SqlDataSource getSource()
        {
            return source;
        }

        public void setSource(SqlDataSource source)
        {
            this.source = source;
        }

        private string data_table_name = null;
        public string getData_table_name()
        {
            return data_table_name;
        }
        public void setData_table_name(string data_table_name)
        {
            this.data_table_name = data_table_name;
        }
        private string foreign_key = null;
        public string getForeign_key()
        {
            return foreign_key;
        }
        public void setForeign_key(string foreign_key)
        {
            this.foreign_key = foreign_key;
        }
        private string temp_id = null;
        public string getTemp_id()
        {
            return temp_id;
        }
        public void setTemp_id(string temp_id)
        {
            this.temp_id = temp_id;
        }
        /// <summary>
        /// Only the constructor assigns this, and its getter and setter are private.
        /// </summary>
        private pages.InterfaceMaster myMaster = null;
        private pages.InterfaceMaster getMyMaster()
        {
            return myMaster;
        }
        private void setMyMaster(pages.InterfaceMaster myMaster)
        {
            this.myMaster = myMaster;
        }
        private string post_id = null;

        public string getPostID()
        {
            return post_id;
        }

        public void setPostID(string post_id)
        {
            this.post_id = post_id;
        }

        private string temp_Control_Id = null;
        public string Temp_Control_Id
        {
            get
            {
                return temp_Control_Id;
            }
            set
            {
                temp_Control_Id = value;
            }
        }

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        private string multiElotag = null;
        public string MultiElotag
        {
            get
            {
                return multiElotag;
            }
            set
            {
                multiElotag = value;
            }
        }


        /// <summary>
        /// temp_control must not be null, because its ID is read to build Temp_Control_Id. post_id
        /// is optional and defaults to null.
        /// </summary>
        public TempOperation(string tab_panel_name, TempControl temp_control,
             SqlDataSource source, string data_table_name,
             string foreign_key, string temp_id, kozszolgalati.pages.InterfaceMaster myMaster,
             bool modal, string post_id = null)
        {
            // A modal instance gets "_MODAL" appended to both names: tab "T1" with control ID "tc"
            // becomes "T1_MODAL" and "tc_MODAL". This keeps the names of a modal and a non-modal
            // copy of the same control apart.
            this.tab_panel_name = tab_panel_name + (modal ? "_MODAL" : "");
            this.temp_control = temp_control;
            this.source = source;
            this.data_table_name = data_table_name;
            this.foreign_key = foreign_key;
            this.temp_id = temp_id;
            this.myMaster = myMaster;
            this.post_id = post_id;

            this.temp_Control_Id = temp_control.ID + (modal ? "_MODAL" : "");
        }

        public void reloadTempControl(SqlConnection con, MasterControl mc)
        {
            // Clears the control's data table first, then runs tempInit2 again with the stored
            // source and temp id. The given connection and MasterControl are passed through, and
            // the remaining arguments are fixed values.
            temp_control.setDataTable(null);
            temp_control.tempInit2(con, source, temp_id, mc, null, null, true, false);


        }


    }
}
