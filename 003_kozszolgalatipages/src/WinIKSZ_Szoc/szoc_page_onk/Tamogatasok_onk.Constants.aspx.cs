/*
 * Holds the page's session keys and label texts, plus two helpers that look up a record by ID from
 * the selected control and read one column. CheckTartKotGyam runs only in module 13. It reads the
 * IgenyloGyam flag of the chosen request, then shows, requires or disables
 * InputDropDownTartKotGyam according to that flag and GraphicalCheckBoxMegszunt.
 * SetKotelezoEgyszerinel looks up the selected legal title in EllJogcim and reads its Folyositas
 * column. Both build their SQL by placing a quote-escaped ID inside a quoted literal.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Fuggvenyek;
using System.Data.SqlClient;
using kozszolgalati.pages.Szoc;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class Tamogatasok_onk : System.Web.UI.Page
    {
        /// <summary>
        /// Session key text under which the page stores a value tied to the selected benefit form.
        /// </summary>
        private string SESSION_TAMOGATASOK_ELLFORMA = "SESSION_TAMOGATASOK_ELLFORMA";
        bool Modosithatoak = true;

        #region Constants

        /// <summary>
        /// Public, so other code can use the same session key for the household-member calculation.
        /// </summary>
        public static readonly string sessionEllatasSzamolTagok = "SESSION_EllatasSzamolTagok";

        private static readonly string PTELL_VISIBLE = "PTELL_VISIBLE";

        /// <summary>
        /// Caption text for per-capita income.
        /// </summary>
        private static readonly string LBL_EGYFO = "Egy főre eső jövedelem:";
        /// <summary>
        /// Caption text for income per consumption unit.
        /// </summary>
        private static readonly string LBL_FOGYE = "Egy fogyasztási egységre jutó jöv.:";

        #endregion Constants

        public delegate void AddonsEvents();

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Sets the guardian drop-down from the request's IgenyloGyam flag, for module 13 only. In
        /// every other case the drop-down is hidden and not required.
        /// </summary>
        private void CheckTartKotGyam()
        {
            if (MyMasterPage.getModulID().ToString() == "13")
            {
                if (TextBoxInPairsKerelem.TextId != "")
                {
                    // Stays empty when the query fails or returns no row, which sends control to
                    // the hiding branch below.
                    string IgenyloGyam = string.Empty;
                    try
                    {
                        using (SqlConnection _con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                        {
                            if (_con.State != System.Data.ConnectionState.Open)
                            {
                                _con.Open();
                            }

                            string csop_sql = string.Format(@"
                                                    SELECT   KerelemID
                                                    , IgenyloGyam
                                                    FROM EllKerelem
                                                    WHERE KerelemID='{0}' ", EscapeSqlLiteral(TextBoxInPairsKerelem.TextId));
                            System.Data.DataRowCollection csop_row = DBFuncs.getValueFromSqlCon<System.Data.DataRowCollection>(_con, csop_sql, null, null, true);
                            // Each returned row overwrites the value, so if several rows came back
                            // the last one would win.
                            foreach (System.Data.DataRow csop_rw in csop_row)
                            {
                                // Column 1 is IgenyloGyam. A true bit turns into the text "True",
                                // which the comparison below checks for.
                                IgenyloGyam = csop_rw[1].ToString();
                            }
                        }
                    }
                    catch
                    {
                        // On a database error the control is hidden at once. The empty flag then
                        // reaches the same hiding branch.
                        InputDropDownTartKotGyam.Visible = false;
                        InputDropDownTartKotGyam.Required = false;
                    }
                    if (IgenyloGyam == "True")
                    {
                        // When the record is marked ended, the drop-down stays visible but is
                        // locked and no longer required.
                        if (GraphicalCheckBoxMegszunt.Checked == false)
                        {
                            InputDropDownTartKotGyam.Visible = true;
                            InputDropDownTartKotGyam.Required = true;
                            InputDropDownTartKotGyam.Enabled = true;
                        }
                        else
                        {
                            InputDropDownTartKotGyam.Visible = true;
                            InputDropDownTartKotGyam.Required = false;
                            InputDropDownTartKotGyam.Enabled = false;
                        }
                    }
                    else
                    {
                        InputDropDownTartKotGyam.Visible = false;
                        InputDropDownTartKotGyam.Required = false;
                    }
                }
                else
                {
                    InputDropDownTartKotGyam.Visible = false;
                    InputDropDownTartKotGyam.Required = false;
                }
            }
            else
            {
                InputDropDownTartKotGyam.Visible = false;
                InputDropDownTartKotGyam.Required = false;
            }
        }

        /// <summary>
        /// Looks up the currently selected legal title in EllJogcim by its ID.
        /// </summary>
        private void SetKotelezoEgyszerinel()
        {
            string Jogcim = string.Empty;
            if (EllatasJogcim1.getJogcimID().ToString() != "" && EllatasJogcim1.getJogcimID().ToString() != null)
            {
                try
                {
                    using (SqlConnection _con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (_con.State != System.Data.ConnectionState.Open)
                        {
                            _con.Open();
                        }

                        string csop_sql = string.Format(@"
                                                    SELECT   JogcimID
                                                    ,Jogcim
                                                    ,EllFormaID
                                                    ,Folyositas
                                                    FROM EllJogcim
                                                    WHERE JogcimID='{0}' ", EscapeSqlLiteral(EllatasJogcim1.getJogcimID().ToString()));
                        System.Data.DataRowCollection csop_row = DBFuncs.getValueFromSqlCon<System.Data.DataRowCollection>(_con, csop_sql, null, null, true);
                        foreach (System.Data.DataRow csop_rw in csop_row)
                        {
                            // Column 3 is Folyositas. With several rows the last one wins.
                            Jogcim = csop_rw[3].ToString();
                        }
                    }
                }
                catch
                {

                }
            }
        }
    }
}
