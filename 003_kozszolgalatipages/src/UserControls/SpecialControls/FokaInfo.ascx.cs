/*
 * Shows a modal popup with two grids of FOKA data, filtered by a UgyfelNev prefix and a SzulIdo
 * prefix typed into TBInfoNeve and TBInfoSzul. Popup is the entry point: it reapplies panel and
 * grid colours, then calls refresh, which runs BindData once for GridViewFokaInfo (Foka rows) and
 * once for GridViewFokaKesz (FokaResult rows), and finally shows MPFOKAInfo. The grids get a
 * DataTable assigned directly as DataSource, not a declarative source, so every paging and refresh
 * click goes back through Popup to rebuild that table before binding. Closing hides the modal and
 * detaches the info grid's data.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class FokaInfo : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // On the first request the info grid is detached from any declarative source, so
            // nothing binds until Popup supplies a DataTable.
            if (!IsPostBack)
            {
                GridViewFokaInfo.DataSourceID = "";
                GridViewFokaInfo.DataSource = null;
            }
            // Styling is reapplied on every request, postbacks included.
            PFokaInfo.BackColor = System.Drawing.Color.FromName(System.Drawing.Color.Azure.Name);
            DesignFunctions.setPanelColor(PFokaInfo, false);

            DesignFunctions.setGridColor(GridViewFokaInfo);
            DesignFunctions.setGridColor(GridViewFokaKesz);

            // Handlers added in code are not kept across postbacks, so they are attached again on
            // every load; without this the buttons and pagers would raise no events.
            RefreshInfo.Click += new ImageClickEventHandler(RefreshInfo_Click);
            IBClose.Click += new ImageClickEventHandler(IBClose_Click);
            GridViewFokaInfo.PageIndexChanging += new GridViewPageEventHandler(GridViewFokaInfo_PageIndexChanging);
            GridViewFokaKesz.PageIndexChanging += new GridViewPageEventHandler(GridViewFokaKesz_PageIndexChanging);
        }
        #region ButtonEvents
        private void GridViewFokaInfo_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // DataSource is not kept between requests, so Popup reloads both grids first; the grid
            // then rebinds at the new index against that fresh DataTable, and the modal stays
            // open.
            this.Popup();
            GridViewFokaInfo.PageIndex = e.NewPageIndex;
            GridViewFokaInfo.DataBind();
        }    

        private void GridViewFokaKesz_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Same flow as the GridViewFokaInfo pager, for GridViewFokaKesz.
            this.Popup();
            GridViewFokaKesz.PageIndex = e.NewPageIndex;
            GridViewFokaKesz.DataBind();
        }

        private void IBClose_Click(object sender, ImageClickEventArgs e)
        {
            // Hides the modal and detaches the info grid's data, so a later load starts unbound
            // until Popup runs again.
            MPFOKAInfo.Hide();
            GridViewFokaInfo.DataSourceID = "";
            GridViewFokaInfo.DataSource = null;
        }
        private void RefreshInfo_Click(object sender, ImageClickEventArgs e)
        {
            // Reruns both queries with the current filter text and keeps the popup open.
            this.Popup();
        }
        #endregion

        #region Functions
        public void Popup()
        {
            PFokaInfo.BackColor = System.Drawing.Color.FromName(System.Drawing.Color.Azure.Name);
            DesignFunctions.setPanelColor(PFokaInfo, false);

            DesignFunctions.setGridColor(GridViewFokaInfo);
            DesignFunctions.setGridColor(GridViewFokaKesz);

            this.refresh();
            MPFOKAInfo.Show();
        }

        private void refresh()
        {
            // A trailing % turns each filter into a prefix match. An empty box becomes '%' and
            // matches every row. A SzulIdo filter of '1980' becomes '1980%', which matches any
            // date formatted as yyyy.mm.dd (style 102) in that year.
            BindData(true, TBInfoNeve.Text + "%", TBInfoSzul.Text + "%");
            BindData(false, TBInfoNeve.Text + "%", TBInfoSzul.Text + "%");

            // Shows the time of this refresh, from hours to seconds.
            LastRefresh.Text = String.Format("{0:HH:mm:ss}", DateTime.Now);
        }
        /// <summary>
        /// Picks one of two queries by first, runs it with the two LIKE patterns as parameters, and
        /// binds the result to the matching grid; the default '%' matches everything.
        /// </summary>
        private void BindData(bool first, String UgyfelNev = "%", String SzulIdo = "%")
        {
            // At most 100 Foka rows, newest SendDate first. SendType codes become labels, IsError
            // becomes a check-icon path, and an empty FSZH_UserName becomes a placeholder. Because
            // WHERE tests SzeUgyfel columns, a row whose SzeUgyfel join finds nothing is dropped,
            // since a NULL never satisfies LIKE.
            String strSQLselect = @"select top 100
                      U.UgyfelNev
                      ,case F.SendType 
                        when 1 then 'Ügyfél'
                        when 2 then 'Kérelem'
                        when 3 then 'Támogatás'
                        when 4 then 'Szünetelés/Felfüggesztés'
                        when 5 then 'Megszüntetés'
                        when 6 then 'Felülvizsgálat'
                        when 51 then 'Azonosítás'
                        when 22 then 'Kérelem visszavonása'
                        when 23 then 'Támogatás visszavonása'
                        when 25 then 'Megszüntetés visszavonás'
                      end Tipus
                      ,convert(varchar(10), U.SzulIdo, 102) SzulIdo
                      ,convert(varchar(10), F.SendDate, 102) SendDate
                      ,case when F.IsError=1 then '../../../images_elemek/KSZH_CHK_YES.png' else '../../../images_elemek/KSZH_CHK_NO.png' end IsError
                      ,case when isnull(Q.FSZH_UserName,'') like '' then '(nincs beállítva)' else Q.FSZH_UserName end FokaNev
                      ,U.TAJSzam
                    from
                      Foka F  
                      left outer join SzeUgyfel U on U.UgyfelID = F.UgyfelID
                      left outer join AdmUser Q on Q.UserID = F.RogzitoID
                    WHERE U.UgyfelNev like @UgyfelNev and convert(varchar(10), U.SzulIdo, 102) like @SzulIdo
                    order by F.SendDate DESC ";
            if (!first)
            {
                // FokaResult rows with no Foka row pointing at them (Q.ID is null). SzeUgyfel is
                // taken through EllKerelem if present, otherwise through EllFelvetel. Each FOKA id
                // column becomes a yes/no icon, and the latest ellszunet and EllFelulvizsgalat
                // dates come from subqueries. A null PostDate is replaced by an early sentinel, so
                // such rows sort last.
                strSQLselect = @"select top 100
                         U.UgyfelNev
                         ,convert(varchar(10), U.SzulIdo, 102) SzulIdo
                         ,case when U.FSZH_ID is null then '../../../images_elemek/KSZH_CHK_NO.png' else '../../../images_elemek/KSZH_CHK_YES.png' end UgyfelPost
                         ,case when R.FokaKerelemID is null then '../../../images_elemek/KSZH_CHK_NO.png' else '../../../images_elemek/KSZH_CHK_YES.png' end KerelemPost
                         ,case when R.FokaFelvetelID is null then '../../../images_elemek/KSZH_CHK_NO.png' else '../../../images_elemek/KSZH_CHK_YES.png' end FelvetelPost
                         ,case when R.FokaMegszunID is null then '../../../images_elemek/KSZH_CHK_NO.png' else '../../../images_elemek/KSZH_CHK_YES.png' end MegszunPost
                         ,(select top 1 convert(varchar(10), Kezdete, 102) from ellszunet where felvetelid = R.FelvetelID order by Kezdete DESC) WEBIKSZSzuneteles
                         ,case when
                           (select top 1 FokaSzunetID from ellszunet where felvetelid = R.FelvetelID order by Kezdete DESC) is null 
                             then '../../../images_elemek/KSZH_CHK_NO.png'
                             else '../../../images_elemek/KSZH_CHK_YES.png' 
                          end FOKASzuneteles
                         ,(select top 1 convert(varchar(10), Datum, 102) from EllFelulvizsgalat where felvetelid = R.FelvetelID order by Datum DESC) WEBIKSZFelulv
                         ,case when
                           (select top 1 FokaFelulvID from EllFelulvizsgalat where felvetelid = R.FelvetelID order by Datum DESC) is null 
                             then '../../../images_elemek/KSZH_CHK_NO.png'
                             else '../../../images_elemek/KSZH_CHK_YES.png' 
                          end FOKAFelulv
                        ,convert(varchar(10), R.PostDate, 102) LastSuccess
                        from
                          FokaResult R
                          left outer join EllKerelem K on K.KerelemID = R.KerelemID
                          left outer join EllFelvetel F on F.FelvetelID = R.FelvetelID
                          left outer join SzeUgyfel U on U.UgyfelID = isnull(K.UgyfelID, F.UgyfelID)
                          left outer join FOKA Q on Q.ResultID = R.ID
                        WHERE Q.ID is null and UgyfelNev like @UgyfelNev and convert(varchar(10), U.SzulIdo, 102) like @SzulIdo
                        order by 
                          isnull(R.PostDate,'1900.01.01') DESC";
            }
            // Size -1 declares the VarChar parameters as max length, so long filter text is not
            // cut.
            System.Data.SqlClient.SqlParameter[] Parameters = new System.Data.SqlClient.SqlParameter[]{
                new System.Data.SqlClient.SqlParameter("@UgyfelNev", System.Data.SqlDbType.VarChar, -1),
                new System.Data.SqlClient.SqlParameter("@SzulIdo", System.Data.SqlDbType.VarChar, -1)
                };
            Parameters[0].Value = UgyfelNev;
            Parameters[1].Value = SzulIdo;


            // The timeout is passed through as given; the returned table replaces the grid's
            // previous data on each call.
            System.Data.DataTable dt = Fuggvenyek.DBFuncs.getValueFromSql<System.Data.DataTable>(strSQLselect, Parameters,timeout:300000);
            if (first)
            {
                GridViewFokaInfo.DataSource = dt;
                GridViewFokaInfo.DataBind();
            }
            else
            {
                GridViewFokaKesz.DataSource = dt;
                GridViewFokaKesz.DataBind();
            }
        }
        #endregion
    }
}
