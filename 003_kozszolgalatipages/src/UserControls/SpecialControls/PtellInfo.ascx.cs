/*
 * Shows a modal popup with a grid of at most 100 PTELL records, built from one SQL query filtered
 * by send date, an EllatasAzon prefix, a Jogcim prefix and a status chosen in a dropdown. Opening
 * the popup resets the inputs to the current date and forces a fresh query. Dropdown changes and
 * grid paging rebuild the filters and reuse the DataTable cached in Session while the filter text
 * is unchanged. Cancel clears that cache and unbinds the grid. Every handler that keeps the popup
 * open calls Show() again, so it is still displayed after the postback.
 */
using Fuggvenyek;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;
using AjaxControlToolkit;
using System.Drawing;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class PtellInfo : System.Web.UI.UserControl
    {
        /// <summary>
        /// Chooses which module IDs the query is limited to, through Modul.
        /// </summary>
        public enum PtellType {Gyhiv,Szoc}
        /// <summary>
        /// When the hosting page does not set TypePtell, the query uses the "13,14" module list.
        /// </summary>
        private PtellType ptellType = PtellType.Szoc;
        /// <summary>
        /// The value is read only when the query is built, so setting it before a refresh is enough
        /// to switch the module list.
        /// </summary>
        public PtellType TypePtell { get { return ptellType; } set { ptellType = value; } }

        /// <summary>
        /// These Session key names are fixed, so every instance of this control within one session
        /// shares the same cached table and filter.
        /// </summary>
        string SESSION_PTELLINTERFACEPOPUP = "SESSION_PTELLINTERFACEPOPUP";
        string SESSION_PTELLINTERFACEWHERE = "SESSION_PTELLINTERFACEWHERE";

        /// <summary>
        /// Returns a comma-separated list that is placed into both IN ({2}) clauses of the query:
        /// "17" for Gyhiv and "13,14" for every other type.
        /// </summary>
        private string Modul
        {
            get
            {
                if (ptellType.Equals(PtellType.Gyhiv))
                    return "17";
                else
                    return "13,14";
            }
        }
        /***************************************************************************************************/
        protected void Page_Init(object sender, EventArgs e)
        {
            // Event validation is turned off for the whole hosting page, not just for this
            // control, and this happens during Init.
            Page.EnableEventValidation = false;
        }
        /***************************************************************************************************/
        protected void Page_Load(object sender, EventArgs e)
        {
            // The handler is attached on every load, including postbacks, because handlers added
            // in code are not kept between requests; without it SelectedIndexChanged would not
            // fire.
            DropDownListPtellInfo.AutoPostBack = true;
            DropDownListPtellInfo.SelectedIndexChanged += DropDownListPtellInfo_SelectedIndexChanged;
        }
        /***************************************************************************************************/
        void DropDownListPtellInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passing false leaves the choice to the cache check, but each dropdown index produces
            // a different filter2, so a new selection normally causes a new query.
            PtellInfoRefresh(false);
            ModalPopupExtenderPtellInfo.Show();
        }
        /***************************************************************************************************/
        public void InterfacePopup_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The date filter compares this text with CONVERT(...,102), which has the form
            // yyyy.mm.dd, so the box must hold a date in that form for rows to match.
            InputDatePtellInfo.Text = StringFunctions.DateAndAgeFunctions.formatDateNow(true);

            InputTextSimpleJogcim.Text = "";
            InputTextSimpleEllazon.Text = "";
            // true skips the Session cache, so opening the popup always reads current data.
            PtellInfoRefresh(true);
            ModalPopupExtenderPtellInfo.Show();
        }
        /***************************************************************************************************/
        protected void InterfacePopupCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Removing both keys makes the next refresh query the database, whatever the filters
            // are.
            Session[SESSION_PTELLINTERFACEPOPUP] = null;
            Session[SESSION_PTELLINTERFACEWHERE] = null;
            ModalPopupExtenderPtellInfo.Hide();
            // The grid is unbound so the next opening does not show rows from the previous one.
            GridViewPtellInfo.DataSource = null;
            GridViewPtellInfo.DataSourceID = "";
        }
        /***************************************************************************************************/
        protected void InterfacePopupRefresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Refresh forces a requery even when the filters are the same, which picks up rows
            // added since the last read.
            PtellInfoRefresh(true);
            ModalPopupExtenderPtellInfo.Show();
        }
        /***************************************************************************************************/
        protected void gridView_PageIndexChanging(Object sender, GridViewPageEventArgs e)
        {
            // The new page index is set before rebinding; with unchanged filters the cached table
            // is reused, so paging moves only through the 100 rows already fetched.
            GridViewPtellInfo.PageIndex = e.NewPageIndex;
            PtellInfoRefresh(false);
            ModalPopupExtenderPtellInfo.Show();
        }
        /***************************************************************************************************/
        private void PtellInfoRefresh(bool all)
        {
            // filter1 is placed at {0} inside the inner PTELL WHERE clause, so it removes rows
            // before any join is made.
            string filter1 = ""; // elsődleges szűrő feltétel (feladva,ellatásazon)
            // An empty date applies no date limit beyond FeladasDatum IS NOT NULL. Apostrophes are
            // doubled so the typed value stays inside its SQL string literal.
            if (InputDatePtellInfo.Text.Length > 0)
                filter1 = string.Format(" AND FeladasDatum IS NOT NULL AND CONVERT(VARCHAR(10),FeladasDatum,102)='{0}'", InputDatePtellInfo.Text.Replace("'", "''"));
            // This is a prefix match: typing 12 gives EllatasAzon LIKE '12%'.
            if (InputTextSimpleEllazon.Text.Length > 0)
                filter1 += string.Format(" AND EllatasAzon LIKE '{0}%'", InputTextSimpleEllazon.Text.Replace("'", "''"));

            // filter2 is placed at {1} in the outermost WHERE clause, so it acts on the computed
            // muvel and Jogcim columns. Starting with 1=1 lets the Jogcim condition always be
            // added with AND.
            string filter2 = "1=1"; // további szűrő feltétel (jóváhagyva,jogcím)
            // Index 0, and any index above 3, puts no limit on status. Indexes 1, 2 and 3 test the
            // third muvel character for '1', '2' and '0', which the JEL column turns into the YES,
            // NO and MAYBE icons.
            switch (DropDownListPtellInfo.SelectedIndex)
            {
                case 1: filter2 = "SUBSTRING(muvel, 3, 1) = '1'"; break;
                case 2: filter2 = "SUBSTRING(muvel, 3, 1) = '2'"; break;
                case 3: filter2 = "SUBSTRING(muvel, 3, 1) = '0'"; break;
            }

            // This Jogcim is the computed abbreviation from the middle query, so typing KGY
            // matches KGYM, KGYN and KGYA.
            if (InputTextSimpleJogcim.Text.Length > 0)
                filter2 += string.Format(" AND Jogcim LIKE '{0}%'", InputTextSimpleJogcim.Text.Replace("'", "''"));

            // The query has three layers. The inner layer P filters PTELL. The middle layer joins
            // EllFelvetel, EllKerelem, SzeUgyfel and EllJogcim, and derives a Jogcim abbreviation
            // and a three-character muvel code. The outer layer turns the first, second and third
            // muvel characters into MUV text, MUV2 stage text and a JEL image path. In each CASE
            // the first matching WHEN wins. For example, FelvetelID NULL, Ready 0 and EllatasAzon
            // set give '000', which becomes Elutasító ügy, elbírálás and the MAYBE icon. Rows that
            // match no WHEN get a NULL muvel.
            string query =  string.Format(@"SELECT TOP 100 *
                        ,CASE SUBSTRING(muvel, 1, 1) 
                            WHEN '0' THEN 'Elutasító ügy' 
                            WHEN '1' THEN 'Megállapító ügy' 
                            WHEN '2' THEN 'Szünetelés'
                            WHEN '3' THEN 'Felfüggesztés' 
                            WHEN '4' THEN 'Felülvizsgálat' 
                            WHEN '7' THEN 'Megszüntetés' WHEN 'x' THEN 'Lezárt ügy'
                            WHEN '8' THEN 'Szünetelés vége'
                        END AS MUV
                        ,CASE SUBSTRING(muvel, 2, 1) 
                            WHEN '0' THEN 'elbírálás' 
                            WHEN '1' THEN 'kiadmányozás' 
                            WHEN '2' THEN 'Végleges'
                            WHEN 'x' THEN '' 
                        END AS MUV2
                        ,CASE SUBSTRING(muvel, 3, 1) 
                            WHEN '0' THEN '~/images_elemek/KSZH_CHK_MAYBE.png' 
                            WHEN '1' THEN '~/images_elemek/KSZH_CHK_YES.png' 
                            WHEN '2' THEN '~/images_elemek/KSZH_CHK_NO.png'
                            WHEN 'x' THEN '' 
                        END AS JEL
                    FROM 
                    (
                        SELECT 
                            P.ID,
                        CASE 
                            WHEN EJ.EllFormaID=2101 THEN 'IDJ'
                            WHEN EJ.EllFormaID=2200 THEN 'EGYT'
                            WHEN EJ.EllFormaID=2211 THEN 'EÜ'
                            WHEN EJ.EllFormaID>4999 AND EJ.EllFormaID<6000 THEN 'TT' 
                            WHEN EJ.EllFormaID IN (2103,2201) THEN 'LFT' WHEN EJ.EllFormaID IN (2102,2222) THEN 'RSZS'
                            WHEN EJ.EllFormaID IN (2116,2221) THEN 'FHT' WHEN EJ.EllFormaID IN (1101,1201) THEN 'RGYK'
                            WHEN EJ.EllFormaID=2210 AND EJ.DBTipus=0 THEN 'KGYM' WHEN EJ.EllFormaID=2210 AND UPPER(Jogcim) LIKE '%NORMATÍV%' THEN 'KGYN' WHEN EJ.EllFormaID=2210 THEN 'KGYA'
                            WHEN EJ.EllFormaID=2104 AND EJ.DBTipus=0 THEN 'APDM' WHEN EJ.EllFormaID=2104 THEN 'APDA' 
                            WHEN EJ.EllFormaID=17002 THEN 'GYT'
                            WHEN EJ.EllFormaID=17001 THEN 'OTT'
                            WHEN EJ.EllFormaID=2117 THEN 'GYOD'
                            ELSE '' 
                        END AS Jogcim
                        ,U2.UgyfelNev,CONVERT(VARCHAR(10),F.FolyositasDatum,102) AS FolyositasDatum
                        ,CONVERT(VARCHAR(10),U2.SzulIdo,102) AS SzulIdo
                        ,FeladasDatum
                        ,CASE                       
                        /* elbír.... */
                        WHEN P.FelvetelID IS NULL AND ISNULL(Ready,9)=0 AND P.EllatasAzon IS NOT NULL THEN '000'
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=0 AND P.EllatasAzon IS NOT NULL THEN '100'
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=7 AND (P.IOEllatasAzon IS NOT NULL OR OTranzicioNev IS NULL) THEN '700'  
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=2 AND (P.IOEllatasAzon IS NOT NULL OR OTranzicioNev IS NULL) THEN '200'  
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=3 AND (P.IOEllatasAzon IS NOT NULL OR OTranzicioNev IS NULL) THEN '300'                  
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9) IN (4,5,6) AND (P.IOEllatasAzon IS NOT NULL OR OTranzicioNev IS NULL) THEN '400'
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=10 AND (P.IOEllatasAzon IS NOT NULL OR OTranzicioNev IS NULL) THEN '800'
                        /*elbír*/

                        WHEN P.FelvetelID IS NULL AND ISNULL(Ready,9)=200 AND P.EllatasAzon IS NOT NULL THEN '002'
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=200 AND P.EllatasAzon IS NOT NULL THEN '102'  
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=207 AND P.IOEllatasAzon IS NOT NULL THEN '702'  
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=202 AND P.IOEllatasAzon IS NOT NULL THEN '202'
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=203 AND P.IOEllatasAzon IS NOT NULL THEN '302'      
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9) IN (204,205,206) AND P.IOEllatasAzon IS NOT NULL THEN '402'          
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=210 AND P.IOEllatasAzon IS NOT NULL THEN '802'

                        WHEN P.FelvetelID IS NULL AND ISNULL(Ready,9)=1 AND OTranzicioNev='PTLKER02' THEN '001'  
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=1 AND F.Kiadmanyozasdatuma IS NULL AND P.MegallapitAzon IS NOT NULL THEN '101'
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=7 AND OTranzicioNev='PTLTOR03' THEN '701'  
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=2 AND OTranzicioNev='PTLSZUN03' THEN '201'  
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=3 AND OTranzicioNev='PTLFUG03' THEN '301'  
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9) IN (4,5,6) AND OTranzicioNev='PTLFEL02' THEN '401'
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=10 AND OTranzicioNev='PTLFEL02' THEN '801'

                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=1 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLKER04' THEN '120'
                        WHEN P.FelvetelID IS NOT NULL AND (ISNULL(Ready,9)%100)=1 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLKER04' THEN '122'/* Ready = 201 */

                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=1 AND F.Kiadmanyozasdatuma IS NOT NULL AND OTranzicioNev='PTLKER04' THEN '111'
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=1 AND F.Kiadmanyozasdatuma IS NOT NULL AND OTranzicioNev='PTLKER02' THEN '110'
                        WHEN P.FelvetelID IS NOT NULL AND (ISNULL(Ready,9)%100)=1 AND F.Kiadmanyozasdatuma IS NOT NULL AND OTranzicioNev='PTLKER02' THEN '112'

                        WHEN P.FelvetelID IS NULL AND ISNULL(Ready,9)=1 AND K.JogeroreEmelkedesDatuma IS NOT NULL AND OTranzicioNev='PTLKER04' THEN '020'
                        WHEN P.FelvetelID IS NOT NULL AND ISNULL(Ready,9)=1 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLKER04' THEN '120'
                        WHEN ISNULL(Ready,9)=2 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLSZUN05' THEN '220'
                        WHEN ISNULL(Ready,9)=3 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLFUG05' THEN '320'
                        WHEN ISNULL(Ready,9) IN (4,5,6) AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLFEL04' THEN '420'
                        WHEN ISNULL(Ready,9)=7 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLTOR05' THEN '720'
                        WHEN ISNULL(Ready,9)=10 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLFEL04' THEN '820'

                        WHEN P.FelvetelID IS NULL AND (ISNULL(Ready,9)%100)=1 AND K.JogeroreEmelkedesDatuma IS NOT NULL AND (OTranzicioNev='PTLKER04' OR OTranzicioNev='PTLKER02') THEN '022'
                        WHEN P.FelvetelID IS NOT NULL AND (ISNULL(Ready,9)%100)=1 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLKER04' THEN '122'
                        WHEN (ISNULL(Ready,9)%100)=2 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLSZUN05' THEN '222'
                        WHEN (ISNULL(Ready,9)%100)=3 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLFUG05' THEN '322'
                        WHEN (ISNULL(Ready,9)%100) IN (4,5,6) AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLFEL04' THEN '422'
                        WHEN (ISNULL(Ready,9)%100)=7 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLTOR05' THEN '722' 
                        WHEN (ISNULL(Ready,9)%100)=10 AND F.HatJogero IS NOT NULL AND OTranzicioNev='PTLFEL04' THEN '822'

                        WHEN Ready IS NOT NULL AND Ready IN (1,7) AND (OTranzicioNev IS NULL OR OTranzicioNev IN ('PTLKER-END','PTLTOR-END')) THEN 'xx1'

                        END AS muvel
                        ,Ready
                    FROM 
                        (
                            SELECT 
                                ID
                                ,KerelemID
                                ,FelvetelID
                                ,OTranzicioNev
                                ,EllatasAzon
                                ,IOEllatasAzon
                                ,MegallapitAzon
                                ,Ready
                                ,ErrorID
                                ,FeladasDatum
                            FROM PTELL 
                            WHERE 
                                Ready IS NOT NULL 
                                AND Ready!=9 
                                AND LEN(ISNULL(MigrAzon,''))=0 
                                AND FeladasDatum IS NOT NULL
                                {0}
                        ) P
                            LEFT OUTER JOIN EllFelvetel F ON P.FelvetelID=F.FelvetelID
                            LEFT OUTER JOIN EllKerelem K ON P.KerelemID=K.KerelemID  
                            LEFT OUTER JOIN SzeUgyfel U2 ON U2.UgyfelID=ISNULL(F.UgyfelID,K.UgyfelID)
                            LEFT OUTER JOIN EllJogcim EJ ON EJ.JogcimID=ISNULL(F.JogcimID,K.JogcimID)
                        WHERE 
                            (EJ.Folyositas LIKE 'R' OR EJ.DBTipus = 0) AND (F.ModulID IN ({2}) OR K.ModulID IN ({2}))
                    ) AS KK 
                    WHERE 
                        {1}
                    ORDER BY FeladasDatum DESC", filter1, filter2, Modul);


            // The table is read again when a forced refresh is asked for, when either cache key is
            // missing, or when the stored filter text differs from filter1 + filter2. Otherwise
            // the cached table is reused.
            DataTable dt;
            if (all == true || Session[SESSION_PTELLINTERFACEPOPUP] == null || Session[SESSION_PTELLINTERFACEWHERE] == null
                || Session[SESSION_PTELLINTERFACEWHERE].ToString() != filter1 + filter2)
            {
                dt = DBFuncs.getValueFromSql<DataTable>(query, null, null, null, null, 300000);
                // The table and its filter text are stored together, so later paging or an
                // unchanged filter can use them without a query.
                Session[SESSION_PTELLINTERFACEPOPUP] = dt;
                Session[SESSION_PTELLINTERFACEWHERE] = filter1 + filter2;
            }
            else
                dt = (DataTable)Session[SESSION_PTELLINTERFACEPOPUP];

            // A null or empty result goes to the else branch, which binds nothing, so the grid
            // shows no rows.
            if (dt != null && dt.Rows.Count > 0)
            {
                // The panel background is set to Azure, and the shared panel and grid styling
                // helpers are applied afterwards.
                PanelPtellInfo.BackColor = Color.FromName(Color.Azure.Name);
                DesignFunctions.setPanelColor(PanelPtellInfo, false);
                DesignFunctions.setGridColor(GridViewPtellInfo);

                // DataSourceID is cleared before DataSource is set because a GridView with both
                // assigned throws when DataBind is called.
                GridViewPtellInfo.DataSourceID = null;
                GridViewPtellInfo.DataSource = dt;
                GridViewPtellInfo.DataBind();
            }
            else
            {
                // Binding null clears rows left over from an earlier result.
                GridViewPtellInfo.DataSourceID = null;
                GridViewPtellInfo.DataSource = null;
                GridViewPtellInfo.DataBind();
            }
        }
    }
}
