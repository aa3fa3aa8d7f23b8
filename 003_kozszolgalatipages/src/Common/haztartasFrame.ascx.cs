/*
 * User control that shows one household: a grid bound to dsMaster and a summary from DSDetails,
 * both filtered by the HaztartasID select parameter. Each load points both data sources at the
 * application connection string, rebinds the grid to dsMaster and applies the grid colours.
 * loadDataByUgyfelID looks up a member's household in SzeTag and passes it to
 * loadDataByHaztartasID; with no match it passes the negated NUM_NAGYONSOK instead, and the
 * no-household label appears when DSDetails returns no rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace kozszolgalati.pages.Common
{
    public partial class HaztartasFrame : System.Web.UI.UserControl
    {
        private static readonly String VIEWS_HaztartasID = "VIEWS_HaztartasID";
        private static readonly String PARAM_HaztartasID = "HaztartasID";
        protected void Page_Load(object sender, EventArgs e)
        {
            dsMaster.ConnectionString = DSDetails.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            GridViewData.DataSourceID = "dsMaster";
            GridViewData.DataSource = null;
            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions.setGridColor(GridViewData);
        }

        public Int32 HaztartasID
        {
            get
            {
                // Reading before any value has been set throws, because the missing ViewState
                // entry is null.
                return Int32.Parse(this.ViewState[HaztartasFrame.VIEWS_HaztartasID].ToString());
            }
            set
            {
                this.ViewState[HaztartasFrame.VIEWS_HaztartasID] = value;
            }
        }

        public String TableWidth
        {
            get
            {
                return this.GridViewData.Width.ToString();
            }
            set
            {
                // The string is parsed as a web unit such as 600px or 100%.
                this.GridViewData.Width = new Unit(value);
            }
        }

        private void loadDataByHaztartasID(Int32 HaztartasID)
        {
            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions.setGridColor(GridViewData);
            dsMaster.SelectParameters[HaztartasFrame.PARAM_HaztartasID].DefaultValue = HaztartasID.ToString();
            GridViewData.DataSourceID = "dsMaster";
            GridViewData.DataSource = null;
            dsMaster.DataBind();
            GridViewData.DataBind();
            DSDetails.SelectParameters["HaztartasID"].DefaultValue = HaztartasID.ToString();
            DSDetails.DataBind();
            // The cast expects the data source in DataSet mode, where Select returns a DataView.
            DataTable dtDetails = ((DataView)DSDetails.Select(new DataSourceSelectArguments())).Table;
            // Only the first detail row is shown.
            if (dtDetails != null && dtDetails.Rows.Count > 0)
            {
                LitNincsHazt.Visible = false;
                LitEgyuttelok.Text = dtDetails.Rows[0]["Egyuttlakok"].ToString();
                LitGyermekek.Text = dtDetails.Rows[0]["GyermekekSzama"].ToString();
                LitCsalad.Text = dtDetails.Rows[0]["MEGNEVEZES"].ToString();
                LitAzon.Text = dtDetails.Rows[0]["HaztartasID"].ToString();
            }
            else
            {
                LitNincsHazt.Visible = true;
            }

            // The four caption literals are shown only when household data was found.
            Lit1.Visible = Lit2.Visible = Lit3.Visible = Lit4.Visible = !LitNincsHazt.Visible;
        }

        private void loadDataByUgyfelID(Int32 UgyfelID)
        {
            String HaztartasID = (-Fuggvenyek.Constants.NUM_NAGYONSOK).ToString();
            // The ID is an integer, so it is embedded without quoting; only the first matching
            // SzeTag row is used.
            DataRowCollection rows = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(
                $"select top 1 haztartasid from SzeTag where TagID={UgyfelID}", null, null, true, null, timeout: 300000);
            if (rows != null && rows.Count > 0)
            {
                HaztartasID = rows[0][0].ToString();
            }
            loadDataByHaztartasID(int.Parse(HaztartasID));

        }


    }
}
