/*
 * Fills a modal popup with a grid of financial sums and a header line about the client of one
 * intake record. SetInit runs the data source's own select plus an appended client query in one
 * batch. It binds the first result table to the grid and formats the second into the label.
 * OpenPopup and the close button show and hide the popup.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class PenzugyShortDatas : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MasterControl.ControlFunctions.DesignFunctions.setGridColor(GridViewPugyOsszegek);

        }

        #region közüszgaltati rögzeítő

        /// <summary>
        /// Pénzeügyi Összegek popup bezárása
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ImgBtnPugyOsszegekBezar_Click(object sender, ImageClickEventArgs e)
        {
            this.ModalPopupExtenderPenzugyiOsszegek.Hide();
        }


        public void OpenPopup()
        {
            ModalPopupExtenderPenzugyiOsszegek.Show();
            
        }
        public void SetInit(string felvetel_ID)
        {
            // The leading semicolon ends the data source's own statement. The LEFT JOINs keep a
            // row even without a client or primary address. Cim is NULL unless postcode, town,
            // street and house number all exist, because only the optional parts are wrapped in
            // ISNULL.
            string SelectSql = @";SELECT 
	                U.UgyfelID
	                ,U.UgyfelNev
                    ,CONVERT(VARCHAR(11), U.SzulIdo, 102) AS SzulIdo
                    ,UC.CimID
                    ,CT.IrSzam + ' ' + CT.TelepulesNev + ' ' + CU.UtcaNev + ' ' +
                    UC.Hazszam + ' ' + ISNULL(UC.Epulet, '') + ' ' + ISNULL(UC.LepcsoHaz, '') + ' ' + 
                    ISNULL(UC.Emelet, '') + ' ' + ISNULL(UC.Ajto, '') AS Cim
                FROM EllFelvetel AS F
	                LEFT OUTER JOIN SzeUgyfel AS U ON F.UgyfelID = U.UgyfelID
                    LEFT OUTER JOIN SzeUgyfelCim AS UC ON U.UgyfelID = UC.UgyfelID AND UC.Elsodleges = 1
	                LEFT OUTER JOIN CimTelepules AS CT ON UC.TelepulesID = CT.TelepulesID
                    LEFT OUTER JOIN CimUtca AS CU ON UC.UtcaID = CU.UtcaID
                WHERE 
	                F.FelvetelID = @FelvetelID";

            dsPugyAdatok.SelectParameters["FelvetelID"].DefaultValue = felvetel_ID;
            SqlParameter[] sqlparams = new SqlParameter[] { new SqlParameter("@FelvetelID", System.Data.SqlDbType.Int) };
            sqlparams[0].Value = felvetel_ID;
            // Both statements share @FelvetelID, so one parameter serves the batch; Tables[0] is
            // the grid's select and Tables[1] the client row.
            System.Data.DataSet ds = Fuggvenyek.DBFuncs.getValueFromSql<System.Data.DataSet>(dsPugyAdatok.SelectCommand + SelectSql, sqlparams);

            dsPugyAdatok.SelectParameters["FelvetelID"].DefaultValue = felvetel_ID;

            // DataSourceID is cleared so the grid binds to the DataTable assigned next instead of
            // its declared source.
            GridViewPugyOsszegek.DataSourceID = "";
            GridViewPugyOsszegek.DataSource = ds.Tables[0];
            PanelPenzugyiOsszegek.Visible = true;

            System.Data.DataTable dt = ds.Tables[1];
            if (dt != null && dt.Rows.Count > 0)
            {
                // Values are HTML-encoded because the label text carries <b> markup; only the
                // first row is used.
                lblUgyfelAdatok.Text = "<b>Név: " + HttpUtility.HtmlEncode(dt.Rows[0]["UgyfelNev"].ToString()) + ", Szül. idő: " + HttpUtility.HtmlEncode(dt.Rows[0]["SzulIdo"].ToString())
                    + ", Cím: " + HttpUtility.HtmlEncode(dt.Rows[0]["Cim"].ToString()) + "</b>";
            }

            GridViewPugyOsszegek.DataBind();
        }
        #endregion
    }
}
