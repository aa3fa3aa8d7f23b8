/*
 * Decides whether a PTELL-related element is shown by combining a check of the selected form ID
 * with a user permission cached in ViewState. The permission lookup runs once per page state,
 * using the caller's connection or a new one when none is passed; two further flags come from the
 * same form ID or a constant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using kozszolgalati.pages;
using kozszolgalati.pages.Szoc;
using System.Data.OleDb;
using kozszolgalati.pages.UserControls.SpecialControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class Tamogatasok_onk : System.Web.UI.Page
    {
        private bool PtellVisible(SqlConnection con)
        {
            // Starts true, so if parsing throws, the empty catch leaves the ID check passing.
            bool visible = true;
            string ellId = EllatasJogcim1.getEllFormaID();
            try
            {
                List<string> igenyKodokList = new List<string>() { "2101", "2104", "2117", "2210", "2103", "2201", "2102", "2222", "2116", "2221", "1101", "1201", "2200", "17001", "17002", "2211", EllformaConst.IDS_KOZTEM, EllformaConst.IDS_TUZIFA };
                // Example: "5500" is not listed but parses to 5500, inside 5000–5999, so it
                // qualifies; a non-numeric unlisted ID makes Int32.Parse throw.
                visible = igenyKodokList.Contains(ellId) || (Int32.Parse(ellId) > 4999 && Int32.Parse(ellId) < 6000);
            }
            catch (Exception e)
            {
            }

            // Cached as a string, so later postbacks skip the database lookup.
            if (this.ViewState[PTELL_VISIBLE] == null)
            {
                if (con == null)
                {
                    using (SqlConnection con2 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!con2.State.Equals(System.Data.ConnectionState.Open))
                        {
                            con2.Open();
                        }

                        this.ViewState[PTELL_VISIBLE] = (PtellData.isPtellInterfacePermission(con2, MyMasterPage.getUser(), this.Page) || MyMasterPage.IsAdmin).ToString();
                    }
                }
                else
                {
                    this.ViewState[PTELL_VISIBLE] = (PtellData.isPtellInterfacePermission(con, MyMasterPage.getUser(), this.Page) || MyMasterPage.IsAdmin).ToString();
                }
            }
            // Parses the stored "True"/"False" back and requires both checks to pass.
            return Convert.ToBoolean(this.ViewState[PTELL_VISIBLE].ToString()) && visible;
        }

        private bool IsAdosagRendezesi
        {
            get
            {
                return (new List<string>() { "5033", "5035" }).Contains(EllatasJogcim1.getEllFormaID()); 
            }
        }

        public bool IsLezart
        {
            get
            {
                // Always false.
                return false;
            }
        }
    }
}
