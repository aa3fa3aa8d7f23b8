namespace kozszolgalati.pages.UserControls.SpecialControls
{
    using System.Data.SqlClient;
    using System;
    using global::Fuggvenyek;
    using AjaxControlToolkit;
    using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
    using BelneDex;
    using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
    using System.Web.UI.WebControls;
    using System.Data;

    /// <summary>
    /// Floating panel showing the payment totals grid and the client's name, birth date and primary
    /// address for one application.
    /// </summary>
    public class PenzugyAdatok : System.Web.UI.UserControl
    {
        protected Panel PanelPenzugyiOsszegek;
        protected Label lblUgyfelAdatok;
        protected ImageButton ImgBtnPugyOsszegekBezar;
        protected GridView GridViewPugyOsszegek;
        protected SqlDataSource dsPugyAdatok;
        protected AlwaysVisibleControlExtender PanelPenzugyiOsszegek_AlwaysVisibleControlExtender;

        /// <summary>
        /// A segédtábla alapján kitölti az ügyfél adatokat és a Lekérdezést támogató táblát.
        /// </summary>
        /// <param name="felvetel_ID">Kérelem felvétel ID</param>
        public void SetInit(string felvetel_ID)
        {
            // The leading semicolon lets this query follow the data source's own select in one
            // batch. Table 0 holds the totals and table 1 the client row. Both share the
            // @FelvetelID parameter.
            string queryUgyfelAdat = @";SELECT 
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
            SqlParameter[] Params = new SqlParameter[] { 
                new SqlParameter("@FelvetelID",SqlDbType.Int)
            };
            Params[0].Value = felvetel_ID;

            DataSet ds = DBFuncs.getValueFromSql<DataSet>(dsPugyAdatok.SelectCommand + queryUgyfelAdat, Params);

            dsPugyAdatok.SelectParameters["FelvetelID"].DefaultValue = felvetel_ID;
            // The DataSourceID is cleared so the grid binds to the table already read, not to the
            // SqlDataSource again.
            GridViewPugyOsszegek.DataSourceID = "";
            GridViewPugyOsszegek.DataSource = ds.Tables[0];

            this.PanelPenzugyiOsszegek.Visible = true;

            DataTable dtAdatok = ds.Tables[1];
            if (dtAdatok != null && dtAdatok.Rows.Count > 0)
            {
                // Database values are HTML-encoded because the label is rendered as markup, with
                // bold tags around it.
                lblUgyfelAdatok.Text = "<b>Név: " + Server.HtmlEncode(dtAdatok.Rows[0]["UgyfelNev"].ToString())
                    + ", Szül. idő: " + Server.HtmlEncode(dtAdatok.Rows[0]["SzulIdo"].ToString())
                    + ", Cím: " + Server.HtmlEncode(dtAdatok.Rows[0]["Cim"].ToString())
                    + "</b>";
            }
        }

        public void HidePugyAdatok()
        {
            this.PanelPenzugyiOsszegek.Visible = false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions.setGridColor(GridViewPugyOsszegek);
        }

        protected void ImgBtnPugyOsszegekBezar_Click(object sender, ImageClickEventArgs e)
        {
            // Reloads the page keeping only the ID parameter, which drops the panel and any other
            // query values.
            Response.Redirect(Request.Url.AbsolutePath + "?ID=" + Request["ID"]);
            this.PanelPenzugyiOsszegek.Visible = false;
        }
    }
}
