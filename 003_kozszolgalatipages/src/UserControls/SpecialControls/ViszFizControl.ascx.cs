/*
 * Shows repayment obligations of a record in two grids, one for the client's own items and one for
 * items of an obligated person. Each query is a template whose {0} receives a WHERE condition
 * written with parameter names only, and fillTable runs it with the bound values on the caller's
 * connection. Kotelezett has to be set before myInit, as it decides whether the second grid is
 * queried at all.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Fuggvenyek;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class ViszFizControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Not kept between requests by this class, so it must be set on each request before
        /// myInit.
        /// </summary>
        private bool kotelezett = false;

        protected void Page_Load(object sender, EventArgs e)
        {
            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions.setGridColorFull(GridViewUgyfel, GridViewKotlezett);
        }

        /// <summary>
        /// Joins the record and its form to filter by client, module and form type and to show the
        /// form's short name. Visszafizetve sums the payments booked against each item, 0 when
        /// none, and Hatralek is the rest: an item of 10000 with payments of 3000 and 2000 gives
        /// 5000 and 5000. KotelezettID=0 keeps the client's own items, newest year and month first.
        /// </summary>
        private string SelectCommandUgyfel2 = @"
                SELECT * FROM (
                    SELECT V.VisszafizetendoID,V.OSSZEG,V.EV,V.HONAP
                        ,ISNULL( (SELECT SUM(OSSZEG) FROM Ell_visszafizetve VF where VF.VisszafizetendoID=V.VisszafizetendoID),0) AS Visszafizetve
                        ,V.OSSZEG-ISNULL( (SELECT SUM(OSSZEG) FROM Ell_visszafizetve VF where VF.VisszafizetendoID=V.VisszafizetendoID),0) AS Hatralek
                        ,Ugyiratszam,CONVERT(VARCHAR(10),NyilvDatum,102) AS NyilvDatum,CONVERT(VARCHAR(10),HatJogeros,102) AS HatJogeros
                        ,FO.Rovidnev
                    FROM ELL_Visszafizetendo V
                    LEFT OUTER JOIN EllFelvetel F ON V.FelvetelID=F.FelvetelID
                    LEFT OUTER JOIN EllForma FO ON F.EllFormaID=FO.EllFormaID
                    WHERE {0} AND KotelezettID=0
                ) UgyfelVissza
                ORDER BY EV DESC,HONAP DESC";

        /// <summary>
        /// Same columns for a single record without the joins; Rovidnev is an empty placeholder
        /// that myInit hides.
        /// </summary>
        private string SelectCommandUgyfel = @"
                SELECT * FROM (
                    SELECT V.VisszafizetendoID,V.OSSZEG,V.EV,V.HONAP
                        ,ISNULL( (SELECT SUM(OSSZEG) FROM Ell_visszafizetve VF where VF.VisszafizetendoID=V.VisszafizetendoID),0) AS Visszafizetve
                        ,V.OSSZEG-ISNULL( (SELECT SUM(OSSZEG) FROM Ell_visszafizetve VF where VF.VisszafizetendoID=V.VisszafizetendoID),0) AS Hatralek
                        ,Ugyiratszam,CONVERT(VARCHAR(10),NyilvDatum,102) AS NyilvDatum,CONVERT(VARCHAR(10),HatJogeros,102) AS HatJogeros
                        ,'' AS Rovidnev
                    FROM ELL_Visszafizetendo V
                    WHERE {0} AND KotelezettID=0
                ) UgyfelVissza
                ORDER BY EV DESC,HONAP DESC";

        /// <summary>
        /// Items of the obligated person (KotelezettID=1) of one record, with the same paid and
        /// outstanding sums.
        /// </summary>
        private string SelectCommandKotelezett = @"
            SELECT * FROM (
                SELECT V.VisszafizetendoID,V.OSSZEG,V.EV,V.HONAP
                    ,ISNULL( (SELECT SUM(OSSZEG) FROM Ell_visszafizetve VF where VF.VisszafizetendoID=V.VisszafizetendoID),0) AS Visszafizetve
                    ,V.OSSZEG-ISNULL( (SELECT SUM(OSSZEG) FROM Ell_visszafizetve VF where VF.VisszafizetendoID=V.VisszafizetendoID),0) AS Hatralek
                FROM ELL_Visszafizetendo V
                WHERE V.FelvetelID={0} AND KotelezettID=1
            ) UgyfelVissza
            ORDER BY EV DESC,HONAP DESC";

        public void myInit(SqlConnection con, string FelvetelID)
        {
            // An item matches when either FelvetelID or OldFelvetelID equals the given ID.
            string param = "(V.FelvetelID=@FelvetelID OR V.OldFelvetelID=@FelvetelID)";

            // FelvetelID is bound as a string to a BigInt parameter and converted when the command
            // runs, so a non-numeric ID makes the fill throw.
            DataTable dt = fillTable(con, string.Format(SelectCommandUgyfel, param)
                , new SqlParameter("@FelvetelID", SqlDbType.BigInt) { Value = FelvetelID });
            GridViewUgyfel.DataSource = dt;
            GridViewUgyfel.DataBind();
            Extensions.SetColumnHidden(GridViewUgyfel, new string[] { "Rovidnev" });

            if (kotelezett)
            {
                DataTable dt_koltezett = fillTable(con, string.Format(SelectCommandKotelezett
                    , "@FelvetelID"), new SqlParameter("@FelvetelID", SqlDbType.BigInt) { Value = FelvetelID });
                GridViewKotlezett.DataSource = dt_koltezett;
                GridViewKotlezett.DataBind();

                // Caption and grid are shown only when the obligated person has items.
                LabelCaptionKotelezett.Visible = GridViewKotlezett.Visible = (dt_koltezett != null && dt_koltezett.Rows.Count > 0);
            }
            else LabelCaptionKotelezett.Visible = GridViewKotlezett.Visible = false;
        }
        /// <summary>
        /// Lists items across all records of a client in one module whose form type is DBTipus or
        /// 2, and returns whether any were found.
        /// </summary>
        public bool myInit(SqlConnection con, string UgyfelID, string ModulID, string DBTipus)
        {
            string param = "(F.UgyfelID=@UgyfelID AND F.ModulID=@ModulID AND FO.DBTipus IN (@DBTipus,2))";

            DataTable dt = fillTable(con, string.Format(SelectCommandUgyfel2, param)
                , new SqlParameter("@UgyfelID", SqlDbType.BigInt) { Value = UgyfelID }
                , new SqlParameter("@ModulID", SqlDbType.BigInt) { Value = ModulID }
                , new SqlParameter("@DBTipus", SqlDbType.Int) { Value = DBTipus });
            GridViewUgyfel.DataSource = dt;
            GridViewUgyfel.DataBind();

            return (dt != null && dt.Rows.Count > 0);
        }

        /// <summary>
        /// The caller owns the connection: the adapter opens a closed one for the fill and closes
        /// it again, and leaves an open one open. An empty table, not null, comes back when nothing
        /// matches.
        /// </summary>
        private static DataTable fillTable(SqlConnection con, string sql, params SqlParameter[] parameters)
        {
            using (SqlCommand cmd = new SqlCommand(sql, con))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                cmd.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        public bool Kotelezett
        {
            set { kotelezett = value; }
            get { return kotelezett; }
        }
    }
}
