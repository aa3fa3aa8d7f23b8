/*
 * Serves a page that lists transactions for a chosen year and month, optionally narrowed by
 * recipient or client name, with a detail grid of the breakdown rows linked to the selected
 * transaction. On every request, Page_Load rebuilds the Datum and Wheredetail select parameters
 * from the filter controls and then passes the data sources to the master page helpers. When a
 * filter control caused the postback, it also rebinds the master grid right away. The delete
 * buttons are rerouted to this page's handlers: a master delete runs a stored procedure before the
 * control's own Delete, and a detail delete unlinks the breakdown row and removes its transaction
 * once no rows point to it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DataView = System.Data.DataView;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{

    public partial class Tranzakciok : System.Web.UI.Page
    {
        /// <summary>
        /// Used as the key for both the session flag and the ViewState entry that are set on the
        /// first load.
        /// </summary>
        private string SESSION_KellDataSource = "KellDataSource";

    #region Master oldal részek

        private kozszolgalati.pages.MasterAndDetail MyMasterPage;        
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyDetailControl;
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Master oldal betöltések

            MyMasterPage = (kozszolgalati.pages.MasterAndDetail)Page.Master;

            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();

            System.Web.UI.WebControls.SqlDataSource myDSItem = SzukitoControlMaster.DsMaster;
            #region master page-es alapok - ezeket kell használni!
            // On the first load, the grid gets no DataSourceID, so nothing is queried until a
            // search runs, and the filters default to the current year and month.
            if (!IsPostBack)
            {
                Fuggvenyek.SessionFunctions.putSessionStat(this.Page, SESSION_KellDataSource, "Kell");
                //A betöltéskor még ne töltse be
                SzukitoControlMaster.Grid.DataSourceID = "";

                TextBoxUtalasEv.Text = DateTime.Now.Year.ToString();
                // The list index is zero-based while Month is 1–12, so March gives index 2, the
                // third item.
                DropDownListHonap.SelectedIndex = DateTime.Now.Month - 1;

                ViewState[SESSION_KellDataSource] = "NemKell";
            }

            int utalasEv;
            // An empty, non-numeric or out-of-range year, such as "abc" or "0", falls back to the
            // current year; 1–9999 is the span DateTime accepts.
            if (!int.TryParse(TextBoxUtalasEv.Text, out utalasEv) || utalasEv < 1 || utalasEv > 9999)
                utalasEv = DateTime.Now.Year;
            // SelectedValue must parse to 1–12, or the parse or the DateTime constructor throws;
            // the first day of that month becomes the Datum value.
            string ev = kozszolgalati.Extensions.ToDateFormat(new DateTime(utalasEv, int.Parse(DropDownListHonap.SelectedValue), 1).ToString(), true, false);

            string tmp = plusWhere();

            // The parameter changes only when the month really changed, and the session entry
            // keyed for this grid's data source is then cleared, so data stored for the old month
            // is not reused.
            if (!myDSItem.SelectParameters["Datum"].DefaultValue.Equals(ev))
            {
                myDSItem.SelectParameters["Datum"].DefaultValue = ev;

                System.Web.HttpContext.Current.Session[kozszolgalati.pages.UserControls.SzukitoControl.getSESSION_SzukitoGridDataSource("PugyTranzakcio", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(Page))] = null;
            }
            // An empty name filter becomes "1=1", which is always true, so Wheredetail always
            // holds a usable predicate.
            if (tmp.Length > 0)
            {
                myDSItem.SelectParameters["Wheredetail"].DefaultValue = tmp;
            }
            else
            {
                myDSItem.SelectParameters["Wheredetail"].DefaultValue = "1=1";
            }
            #region Gombok férhetővé tétele
            // Both grids lose their new and edit buttons, so delete is the only editing action
            // left.
            MyMasterControl.ButtonNewVisible = false;
            MyMasterControl.ButtonEditVisible = false;
            MyMasterControl.getDeleteButton().ToolTip = "Tranzakció törlése";


            MyDetailControl.ButtonNewVisible = false;
            MyDetailControl.ButtonEditVisible = false;
            MyDetailControl.getDeleteButton().ToolTip = "Kifizetés visszavonása";

            #endregion
            // Hooks the master grid to PugyTranzakcio keyed by TranzakcioID, and does so only
            // after both select parameters have been set.
            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerMaster, PanelTranzakciok, "PugyTranzakcio", "TranzakcioID", myDSItem, IsPostBack, ImageButtonReturnMaster );
            
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(Panel3, null, TabContainerMaster);
            }
            if (!IsPostBack)
            {
                // When the request carries MODAL=1, the search runs at once on the first load
                // instead of waiting for the user.
                if (Page.Request.Params.Get("MODAL") == "1")
                {
                    SzukitoControlMaster.Find_Click();
                }
            }
            #region Belső
            System.Web.UI.WebControls.SqlDataSource DSBelso = SzukitoControlDetail.DsMaster;

            // The detail grid reads PugyBontasView rows keyed by PugyBontasID and is tied to the
            // master through TextBoxDBTranzakcioID matched against B.TranzakcioID.
            MyMasterPage.InitLeszarmazottDetailDataSzukito(SzukitoControlDetail.Grid, SzukitoControlDetail, TabContainerDetail, PanelAdatokTag, "PugyBontasView", "PugyBontasID", DSBelso, IsPostBack, TextBoxDBTranzakcioID, "B.TranzakcioID", null);
            #endregion
            #endregion //master page-es alapok

            #endregion master Betöltések

            object EventControlName = Fuggvenyek.Control_Functions.GetPostBackControlId(this.Page);
            
            // A postback from a filter control rebinds straight from DsMaster.Select with
            // DataSourceID cleared, so the new parameter values take effect in this same request.
            if (EventControlName != null && new string[]  {"ButtonSzukitCancel", "ButtonSzukit", "DropDownListHonap", "TextBoxCimzettNevKeres", "TextBoxUgyfelNevkeres" }.Contains(EventControlName.ToString()))
            {
                // Kilépés esetén frissíteni kell a grid sorokat
                SzukitoControlMaster.Grid.DataSourceID = "";
                SzukitoControlMaster.Grid.DataSource = SzukitoControlMaster.DsMaster.Select(new DataSourceSelectArguments());
                SzukitoControlMaster.Grid.DataBind();
            }
            MyDetailControl.setValidationGroup("InsDetailData");

            // Event handlers do not survive postbacks in Web Forms, so the default delete logic is
            // turned off and the page's own handlers are attached again on every load.
            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(OnDeleteMaster);

            MyDetailControl.disableDeleteHandler();
            MyDetailControl.getDeleteButton().Click += new ImageClickEventHandler(OnDeleteDetail);

            System.Web.UI.Control[] c = new System.Web.UI.Control[]{LabelUtalasEv, DropDownListHonap, TextBoxUtalasEv, TextBoxCimzettNevKeres, TextBoxUgyfelNevkeres, LabelCimzettNevKeres, LabelUgyfelNevkeres };
            // Moves the year, month and name filter controls into the master filter panel.
            MyMasterPage.addPlusControls(c, SzukitoControlMaster.PanelSzukitomezok, false, true);


            MyMasterPage.addEventVisiblePluss();
        }

        /// <summary>
        /// Builds the extra WHERE fragment: each non-empty name box adds a trimmed LIKE '%text%'
        /// term with single quotes doubled, terms are joined with "and", and the result is wrapped
        /// as a TranzakcioID subquery. For example, recipient O'Neil gives " TT.TranzakcioID in (
        /// SELECT F.TranzakcioID from PugyBontasView F where ( f.CimzettNev like '%O''Neil%' ) )".
        /// With both boxes empty it returns "".
        /// </summary>
        private string plusWhere()
        {
            string s = "";
            string where = "";
            
            if (TextBoxCimzettNevKeres.Text != "")
            {
                if (s != "")
                    s += " and ";
                s += " ( f.CimzettNev like '%" + TextBoxCimzettNevKeres.Text.Trim().Replace("'", "''") + "%' ) ";
            }

            if (TextBoxUgyfelNevkeres.Text != "")
            {
                if (s != "")
                    s += " and ";
                s += " ( f.UgyfelNev like '%" + TextBoxUgyfelNevkeres.Text.Trim().Replace("'", "''") + "%' ) ";
            }
            if (s != "")
            {
                where = " SELECT F.TranzakcioID from PugyBontasView F where" + s + " ";
                s = " TT.TranzakcioID in ( " + where + " )";
            }
            return s;
        }
        /// <summary>
        /// The ID is parsed with invariant culture, so non-numeric text lands in the catch. Admins
        /// see the error together with the SQL text, while others return silently; the control's
        /// Delete runs only after the procedure call succeeds.
        /// </summary>
        protected void OnDeleteMaster(object sender, EventArgs e)
        {
            string sp_war = "";
            try
            {
                long tranzakcioId = long.Parse(InputTextSimpleTranzakcioID.Text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
                sp_war = string.Format(CultureInfo.InvariantCulture, @"DECLARE @RETURN_VALUE int; 
                        exec @RETURN_VALUE=PugyTranzakcioDelete {0};select @RETURN_VALUE", tranzakcioId);

                DataTable dt = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sp_war, null, null, null, null, 300000);
            }
            catch (Exception ex)
            {
                if (MyMasterPage.getMyMasterPage().IsAdmin)
                {
                    throw new Exception(string.Format("{0}{1}{2}", ex.Message, Environment.NewLine, sp_war));
                }
                return;
            }
            MyMasterControl.Delete();
        }
        /// <summary>
        /// All steps share one open connection. A null selected ID becomes DBNull, so the updates
        /// match no row.
        /// </summary>
        protected void OnDeleteDetail(object sender, EventArgs e)
        {
            using ( SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                string sp_war = "";

                if (conn.State != ConnectionState.Open)
                    conn.Open();
                try
                {
                    var id = MyDetailControl.getSelectedID();

                    sp_war = "UPDATE PugyPenzugyBontas set UtalasDatum=null WHERE PugyBontasID=@PugyBontasID";
                    Fuggvenyek.DBFuncs.execSqlcon(conn, sp_war, new SqlParameter[] { new SqlParameter("@PugyBontasID", (object)id ?? DBNull.Value) });

                    // Unlinks the row from its transaction and marks it unpaid by setting Fizetve
                    // to 'N' and the paid amount to null.
                    sp_war = "UPDATE PugyPenzugyBontas set tranzakcioID=null, Fizetve='N',  KifizetettOsszeg=null WHERE PugyBontasID=@PugyBontasID";
                    Fuggvenyek.DBFuncs.execSqlcon(conn, sp_war, new SqlParameter[] { new SqlParameter("@PugyBontasID", (object)id ?? DBNull.Value) });
                }
                catch (Exception ex)
                {
                    if (MyMasterPage.getMyMasterPage().IsAdmin)
                    {
                        throw new Exception(string.Format("{0}{1}{2}", ex.Message, Environment.NewLine, sp_war));
                    }
                    return;
                }

                // Counts the rows still pointing at the transaction whose ID is shown in
                // TextBoxDBTranzakcioID.
                string SQLcom = "SELECT count(*) FROM PugyPenzugyBontas WHERE TranzakcioID=@TranzakcioID";
                int t;
                using (SqlCommand countCmd = new SqlCommand(SQLcom, conn))
                {
                    countCmd.Parameters.AddWithValue("@TranzakcioID", (object)((TextBox)TextBoxDBTranzakcioID).Text ?? DBNull.Value);
                    t = Convert.ToInt32(countCmd.ExecuteScalar(), CultureInfo.InvariantCulture);
                }
                // The transaction is deleted only when no rows remain: a transaction with one row
                // left is removed, while one with three keeps two and stays.
                if (t == 0)
                {
                    SQLcom = "DELETE FROM PugyTranzakcio WHERE TranzakcioID=@TranzakcioID";
                    Fuggvenyek.DBFuncs.execSqlcon(conn, SQLcom, new SqlParameter[] { new SqlParameter("@TranzakcioID", (object)((TextBox)TextBoxDBTranzakcioID).Text ?? DBNull.Value) });
                }

                MyDetailControl.Delete(conn, false);

                // Refreshes the page with the always-true "1=1" filter after the detail delete.
                MyMasterPage.DetailCancelAndPostRefresh("1=1", null, null, true, false);
            }
        }

        #endregion
    }
}
