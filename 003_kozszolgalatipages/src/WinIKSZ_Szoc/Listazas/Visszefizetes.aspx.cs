/*
 * An ASP.NET master/detail page with two grids: the master grid lists ELL_Visszafizetendo rows and
 * the detail grid lists their Ell_visszafizetve rows, both through the MasterAndDetail master
 * page. Page_Load runs on every request and attaches the page's own handlers for post, delete,
 * edit, select and new. Saving a master row calls a stored procedure, and a master delete is
 * refused while detail rows exist. Detail amounts are checked against the balance that selectUser
 * computes. Choosing an EllFelvetel record fills the master form, and for two EllFormaID values it
 * also prefills dates, amounts and one schedule row in TempControlUtemezes. A TIPUS request
 * parameter, kept in ViewState, hides the editing buttons.
 */
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class Visszefizetes : System.Web.UI.Page
    {
        /// <summary>
        /// Pairs of display text and stored code that dataSourceCharge loads into
        /// InputDropDownRendszeresseg. The stored code "X" is the only one that shows
        /// InputTextRendszEgyeb (see Rendszeresseg_SelectedIndexChanged).
        /// </summary>
        public static readonly string[,] RendszeressegType = new string[,] { { "havonta fizetendő", "H" }, { "egy összegben fizetendő", "E" }, { "negyedévente fizetendő", "N" }, { "egyéb, éspedig", "X" } };

        /// <summary>
        /// Comma-separated list assigned as the default of the master data source's EllFormaid
        /// select parameter, but only when TIPUS is GYTM.
        /// </summary>
        private static readonly string FIX_ELLFORMA = "17001,17002,1103,1203";
        /// <summary>
        /// Used both as the request parameter name and as the ViewState key. A non-null ViewState
        /// value hides the new, edit and delete buttons and leaves the default post and new
        /// handlers in place.
        /// </summary>
        public static readonly string PARS_TIPUSID = "TIPUS";

        /// <summary>
        /// These three are looked up again at the start of every Page_Load, and every event handler
        /// below relies on that having happened in the same request.
        /// </summary>
        MasterAndDetail MyMasterPage;
        MasterControl MyMasterControl;
        MasterControl MyDetailControl;

        /// <summary>
        /// Must run on postbacks as well, because the handlers and the master-page grid setup have
        /// to be attached again on each request for the button and grid events to be raised later
        /// in the page lifecycle.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (MasterAndDetail)Page.Master;
            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();
            // The drop-down items are loaded only on the first request; on postbacks the page
            // relies on view state to keep them.
            if (!IsPostBack)
            {
                dataSourceCharge();
            }
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelMaster, null, TabContainerMaster);
            }
            // TIPUS is read only on the first request and copied into ViewState, so it still
            // applies on postbacks where the parameter is no longer in the request.
            if (!IsPostBack && Page.Request.Params[PARS_TIPUSID] != null)
            {
                ViewState[PARS_TIPUSID] = Page.Request.Params[PARS_TIPUSID].ToString();

                if (ViewState[PARS_TIPUSID] != null && ViewState[PARS_TIPUSID].ToString().Equals("GYTM"))
                {
                    // Fixes the EllFormaid filter to the FIX_ELLFORMA list.
                    SzukitoControlMaster.DsMaster.SelectParameters["EllFormaid"].DefaultValue = FIX_ELLFORMA;
                    // Text replacement inside the select command: wherever the command named the
                    // @UgyfelID parameter, it now compares against the F.VisszafizetoID column
                    // instead.
                    SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@UgyfelID", "F.VisszafizetoID");
                }
            }
            // The "Mind" value and the DropDownListTartozo selection set the extra where-clause.
            // onPrint reads it back through getWhere_plus and also passes the same selection to
            // the report.
            MyMasterControl.setWhere_plusFix(SzukitoControlMaster.DsMaster, "Mind", DropDownListTartozo.SelectedValue);
            MyMasterControl.ButtonPrintVisible = false;
            // Without TIPUS the page's own OnPostMaster saves master rows. With TIPUS the new,
            // edit and delete buttons are hidden instead, and OnNewMaster is also not attached
            // (see the check further down).
            if (ViewState[PARS_TIPUSID] == null)
            {
                MyMasterControl.disablePostHandler();
                MyMasterControl.getPostButton().Click += OnPostMaster;
            }
            else
            {
                MyMasterControl.ButtonNewVisible = MyMasterControl.ButtonEditVisible = MyMasterControl.ButtonDeleteVisible = false;
            }
            // Each disable*Handler call here is paired with attaching the page's own method to the
            // same button.
            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += OnDeleteMaster;
            MyDetailControl.disablePostHandler();
            MyDetailControl.getPostButton().Click += OnPostDetail;
            MyDetailControl.disableEditHandler();
            MyDetailControl.getEditButton().Click += OnEditDetail;
            // Binds the master grid to ELL_Visszafizetendo, keyed by VisszafizetendoID, with
            // PanelVisszafizetendo as its edit panel.
            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerMaster, PanelVisszafizetendo, "ELL_Visszafizetendo", "VisszafizetendoID", SzukitoControlMaster.DsMaster, IsPostBack, null);
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelVisszafizetendo);
            // Binds the detail grid to Ell_visszafizetve, keyed by VisszafizetveID. The link to
            // the master goes through TextBoxDBVisszafizetendoID and the VisszafizetendoID column;
            // selectUser reads the same text box to find the current master row.
            MyMasterPage.InitLeszarmazottDetailDataSzukito(SzukitoControlDetail.Grid, SzukitoControlDetail, TabContainerDetail, PanelVisszafizetve, "Ell_visszafizetve", "VisszafizetveID", SzukitoControlDetail.DsMaster, IsPostBack, TextBoxDBVisszafizetendoID, "VisszafizetendoID", null);
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelVisszafizetve);
            object _refEvent = Fuggvenyek.Control_Functions.GetPostBackControlId(Page);

            // Postbacks from the filter buttons, the DropDownListTartozo drop-down or the detail
            // find buttons rebind the master grid directly from DsMaster.Select.
            if (_refEvent != null &&
                new string[] { "ButtonSzukitCancel", "ButtonSzukit", "DropDownListTartozo", SzukitoControlDetail.ButtonFind.ID, SzukitoControlDetail.ButtonFindDelete.ID }.Contains(_refEvent.ToString()))
            {
                // DataSourceID is cleared first because a GridView cannot have both DataSourceID
                // and DataSource set when DataBind runs.
                SzukitoControlMaster.Grid.DataSourceID = "";
                SzukitoControlMaster.Grid.DataSource = (SzukitoControlMaster.DsMaster.Select(new DataSourceSelectArguments()) as DataView);
                SzukitoControlMaster.Grid.DataBind();
            }
            MyDetailControl.setValidationGroup("InsDetailData");

            // The same modal flag goes both to the schedule temp control and to the TempOperation,
            // so both work in the same mode.
            bool _listDocumentopen = MyMasterControl.isModal();
            TempControlUtemezes.initPage(TempControlokUtemezes, MyMasterPage.getMyMasterPage(), _listDocumentopen);

            // Registers the EllVisszafizetendoReszletek schedule rows, read through dsUtemezes and
            // linked by VisszafizetendoID with key ID, with the master control.
            MyMasterControl.putListTempTable(new TempOperation(TabPanelTempControlUtemezes.ID, TempControlUtemezes, dsUtemezes, "EllVisszafizetendoReszletek", "VisszafizetendoID", "ID",
                  MyMasterPage.getMyMasterPage(), _listDocumentopen));
            if (ViewState[PARS_TIPUSID] == null)
            {
                MyMasterControl.getNewButton().Click += OnNewMaster;
            }
            MyMasterControl.disableSelectHandler();
            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelectMaster;
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += OnUpdate;
            ButtonPrint.Click += onPrint;
            InputDropDownRendszeresseg.GetControl.SelectedIndexChanged += Rendszeresseg_SelectedIndexChanged;
            MyDetailControl.getNewButton().Click += OnNewDetail;
            SzukitoControlDetail.Grid.SelectedIndexChanged += OnSelectDetail;

            // The customer popup fills InputPairsButtonUgyfelID. Its OK handler locks the
            // EllFelvetel picker (ButtonUgyfelOK_Click).
            PopupKerelmezo.myInit(InputPairsButtonUgyfelID.GetButton, "SzeUgyfel", InputPairsButtonUgyfelID.GetPairs,
                "u.Ugyfelid",
                new Panel[] {
                    PanelVisszafizetendo,
                    MyMasterControl.getPanelBTN()
                });
            PopupKerelmezo.ButtonOK.Click += ButtonUgyfelOK_Click;
            // The EllFelvetel popup's OK handler reloads the chosen record and, when one is found,
            // locks the customer picker, so picking on one side disables the other.
            PopupEllFelvetel.myInit(InputPairsButtonFelvetelID.GetButton, "EllFelvetel", InputPairsButtonFelvetelID.GetPairs,
                "F.FelvetelID",
                new Panel[] {
                    PanelVisszafizetendo,
                    MyMasterControl.getPanelBTN()
                });
            PopupEllFelvetel.ButtonOK.Click += ButtonEllFelvetelOK_Click;
            // Adds extra controls to the master page: the list print button into the filter panel,
            // the customer print button next to the edit button, and the Tartozo filter into the
            // filter panel.
            Control[] plusControl = new Control[] { ButtonPrint, LblPrint_BackButton };
            MyMasterPage.addPlusControls(plusControl, SzukitoControlMaster.PanelSzukitomezok, true, true);
            plusControl = new Control[] { BrowseControlUgyfelBrowse, LblPrint };
            (plusControl[0] as ImageButton).Click += OnPrintUgyfel;
            MyMasterPage.addPlusControls(plusControl, MyMasterControl.getEditButton(), true, true);
            plusControl = new Control[] { LabelTartozo, DropDownListTartozo };
            MyMasterPage.addPlusControls(plusControl, SzukitoControlMaster.PanelSzukitomezok, false, true);

            MyMasterPage.addEventVisiblePluss();
        }

        /// <summary>
        /// Passes only the panels that are currently visible to Edit, so fields on a hidden
        /// PanelRendsz are not included.
        /// </summary>
        protected void OnUpdate(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();
                MyMasterControl.Edit(con, true, null, false, getPanels(true), false);
            }
        }

        /// <summary>
        /// Returns PanelVisszafizetendo and PanelRendsz, skipping any null panel and, when visible
        /// is true, any hidden one. For example, with PanelRendsz hidden and visible true the
        /// result holds only PanelVisszafizetendo. When no panel is left it returns null rather
        /// than an empty array.
        /// </summary>
        private Panel[] getPanels(bool visible = true)
        {
            var list = new List<Panel>() { PanelVisszafizetendo, PanelRendsz }.Where(pan => pan != null && (visible ? pan.Visible : true));
            return (list != null && list.Count() > 0) ? list.ToArray() : null;
        }

        /// <summary>
        /// When IsPenzugy is true, hides the EllFelvetel picker and removes its required flag, and
        /// hides the three read-only EllFelvetel text fields. Otherwise it shows them all and makes
        /// the picker required.
        /// </summary>
        private void SetVisible()
        {
            bool _penzugy = MyMasterPage.getMyMasterPage().IsPenzugy;
            InputPairsButtonFelvetelID.Visible = InputPairsButtonFelvetelID.Required = !_penzugy;
            InputTextEllatas.Visible = InputTextJogcim.Visible = InputTextEgyFoJov.Visible = !_penzugy;
        }

        /// <summary>
        /// Because the result is written into SQL text, any value that does not parse as a long
        /// becomes the literal NULL. "123" gives "123", while "" or "abc" gives "NULL". Under ANSI
        /// null comparison "= NULL" matches no row, so an empty id makes those queries return or
        /// change nothing.
        /// </summary>
        private static string ToSqlId(string value)
        {
            long _id;
            return long.TryParse(value, out _id) ? _id.ToString() : "NULL";
        }

        /// <summary>
        /// Loads the selected master row into all panels, hidden ones included. It then refreshes
        /// the EllFelvetel display fields with isnew false, so no prefilling or schedule rows
        /// happen on select.
        /// </summary>
        protected void OnSelectMaster(object sender, EventArgs e)
        {
            SetVisible();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                MyMasterControl.SelectedIndex(con, getPanels(false));
                ButtonEllFelvetelOK_Click(con, false);
            }
            showMaster();
            // Edit and delete are offered only when TextBoxDBOldFelvetelID is empty after the row
            // is loaded.
            MyMasterControl.setVisibleDelete(TextBoxDBOldFelvetelID.Text.Length == 0);
            MyMasterControl.setVisibleEdit(TextBoxDBOldFelvetelID.Text.Length == 0);
        }

        /// <summary>
        /// showMaster(false) unlocks both pickers and puts the required inputs into the InsAlapData
        /// validation group before the fields are cleared.
        /// </summary>
        protected void OnNewMaster(object sender, EventArgs e)
        {
            SetVisible();
            showMaster(false);
            clearMaster();
        }

        /// <summary>
        /// Any Ell_visszafizetve row pointing at the selected master row blocks the delete: a
        /// message is shown and the method returns before any delete SQL runs.
        /// </summary>
        protected void OnDeleteMaster(object sender, EventArgs e)
        {
            string _selectsql = String.Format("SELECT 1 FROM Ell_visszafizetve WHERE VisszafizetendoID={0}", SzukitoControlMaster.Grid.SelectedValue.ToString());

            String _deleteSQL = null;
            // For Tipus "M" the batch also sets Fizetve to 'N' in PugyPenzugy and deletes the
            // EllFelvetel row with EllFormaID 4000 for the same FelvetelID. If the picker holds no
            // id, ToSqlId gives NULL and those two statements match nothing.
            if (TextBoxDBTipus.Text.Equals("M"))
            {
                _deleteSQL = String.Format(@"DELETE ELL_Visszafizetendo WHERE {0}={1};UPDATE PugyPenzugy SET Fizetve='N' WHERE FelvetelID={2}; 
                      DELETE EllFelvetel WHERE FelvetelID={2} AND EllFormaID=4000;",
                    "VisszafizetendoID",
                    SzukitoControlMaster.Grid.SelectedValue.ToString(),
                    ToSqlId(InputPairsButtonFelvetelID.TextId)
                    );
            }
            else
            {
                _deleteSQL = String.Format("DELETE ELL_Visszafizetendo WHERE {0}={1};",
                    "VisszafizetendoID",
                    SzukitoControlMaster.Grid.SelectedValue.ToString()
                    );
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                var _data = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, _selectsql, null, null, true);
                if (_data != null && _data.Count > 0)
                {
                    MyMasterPage.getMyMasterPage().getMessageControl().myInitPage(false, "Már van hozzá társított visszafizetett tétel, előbb azokat kell törölni!", "340");
                    return;
                }

                // MyMasterControl.Delete runs only if the SQL batch ran without an exception. On
                // failure the exception message is appended to the failure text.
                try
                {
                    Fuggvenyek.DBFuncs.execSqlcon(con, _deleteSQL.ToString());
                    MyMasterPage.getMyMasterPage().setLBLMessage(Fuggvenyek.Constants.SIKERES_Torles);
                    MyMasterControl.Delete();
                }
                catch (Exception _ex)
                {
                    MyMasterPage.getMyMasterPage().setLBLMessage(Fuggvenyek.Constants.SIKERTELEN_TORLES + _ex.Message);
                }
            }
        }

        /// <summary>
        /// Fills the procedure's arguments by array index, so the order of _p must match the order
        /// of the parameter names in the exec text. Six positions are passed as literal nulls.
        /// </summary>
        protected void OnPostMaster(object sender, EventArgs e)
        {
            SqlParameter[] _p = new SqlParameter[]
            {
                new SqlParameter("@UID", System.Data.SqlDbType.Int),
                new SqlParameter("@Osszeg", System.Data.SqlDbType.Decimal),
                new SqlParameter("@IktSzam", System.Data.SqlDbType.VarChar),
                new SqlParameter("@datum", System.Data.SqlDbType.DateTime),
                new SqlParameter("@UserID", System.Data.SqlDbType.Int),
                new SqlParameter("@HatJogeros", System.Data.SqlDbType.DateTime),
                new SqlParameter("@VisszafizVege", System.Data.SqlDbType.DateTime),
                new SqlParameter("@TudomasSzerzes", System.Data.SqlDbType.DateTime),
                new SqlParameter("@KapcsolodoTamogatas", System.Data.SqlDbType.Int),
                new SqlParameter("@Rendszeresseg", System.Data.SqlDbType.VarChar),
                new SqlParameter("@EredetiOsszeg", System.Data.SqlDbType.Decimal),
                new SqlParameter("@EgyFoJov", System.Data.SqlDbType.Decimal),
                new SqlParameter("@RendszEgyeb", System.Data.SqlDbType.VarChar),
                new SqlParameter("@JogosulatlanIgenybevetel", System.Data.SqlDbType.DateTime),
            };
            // Every parameter starts as DBNull, so any optional input skipped by the checks below
            // reaches the procedure as NULL.
            foreach (SqlParameter _param in _p)
            { _param.Value = System.DBNull.Value; }

            _p[0].Value = InputPairsButtonUgyfelID.TextId;
            _p[1].Value = InputTextFelvOSSZEG.Text;
            _p[2].Value = InputTextIktatoszam.Text;
            _p[3].Value = InputDateNyilvDatum.GetTextBoxDB.Text;
            _p[4].Value = MyMasterPage.getMyMasterPage().getUser();
            if (InputDateHatJogeros.GetTextBoxDB.Text.Length>0)
                _p[5].Value = InputDateHatJogeros.GetTextBoxDB.Text;
            if (InputDateVisszafizVege.GetTextBoxDB.Text.Length > 0)
                _p[6].Value = InputDateVisszafizVege.GetTextBoxDB.Text;
            _p[7].Value = InputDateTudomasSzerzes.GetTextBoxDB.Text;
            if (InputPairsButtonFelvetelID.TextId.Length > 0)
                _p[8].Value = InputPairsButtonFelvetelID.TextId;
            // Selected index 0 is not sent; only a real choice from index 1 onward is passed,
            // otherwise Rendszeresseg stays NULL.
            if (InputDropDownRendszeresseg.SelectedIndex > 0)
                _p[9].Value = InputDropDownRendszeresseg.Value;
            if (InputTextEredetiOsszeg.Text.Length > 0)
                _p[10].Value = InputTextEredetiOsszeg.Text;
            if (InputTextEgyFoJov.Text.Length > 0)
                _p[11].Value = double.Parse(InputTextEgyFoJov.Text);
            if (InputTextRendszEgyeb.Text.Length > 0)
                _p[12].Value = InputTextRendszEgyeb.Text;
            _p[13].Value = InputDateJogosulatlanIgenybevetel.GetTextBoxDB.Text;
            // The procedure returns the new id through @ret, and the final select returns it as a
            // single unnamed column, which is read back below as COLUMN1.
            var _sql = String.Format(@"declare @ret int; exec Pugy_Egyeb_Visszafizetendo @UID,@Osszeg,@IktSzam,@datum,@UserID 
                ,@HatJogeros,@VisszafizVege,@TudomasSzerzes,@KapcsolodoTamogatas,@Rendszeresseg,@EredetiOsszeg,@EgyFoJov,null,null,null
                ,null,null,null,@RendszEgyeb,@JogosulatlanIgenybevetel,@ret OUTPUT; select @ret;");
            try
            {
                using (SqlConnection _con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (_con.State != ConnectionState.Open)
                        _con.Open();
                    var _newID = Fuggvenyek.DBFuncs.getValueFromSql<System.Int32>(_sql, _p, "COLUMN1", false);
                    // The new id is stored in Session under SESSION_POSTEDNEWID for use after the
                    // post.
                    Session[WinIKSZ.SESSION_POSTEDNEWID] = _newID.ToString();
                    var _tempdata = TempControlUtemezes.getDataTable();
                    MyMasterControl.setPostData(_con, true);
                    MyMasterControl.Post(false);
                    MyMasterPage.getMyMasterPage().setLBLMessage(Fuggvenyek.Constants.SIKERES_MENTES);
                }
            }
            catch (Exception _general)
            {
                MyMasterPage.getMyMasterPage().SetExceptionLabel(_general);
            }
        }

        /// <summary>
        /// With update true, both picker buttons are locked and the validation group is cleared so
        /// these inputs are not validated. With update false they are unlocked and validated in
        /// InsAlapData. In both cases the visibility of RendszEgyeb is recomputed.
        /// </summary>
        private void showMaster(bool update = true)
        {
            InputPairsButtonUgyfelID.EnabledButtons = InputPairsButtonFelvetelID.EnabledButtons = !update;
            string _valgr = update ? "" : "InsAlapData";
            InputPairsButtonUgyfelID.ValidationGroup = InputTextIktatoszam.ValidationGroup = InputDateNyilvDatum.ValidationGroup = _valgr;
            Rendszeresseg_SelectedIndexChanged();
        }

        /// <summary>
        /// Clears only the customer pair, the date, the Iktatoszam field and the amount. The other
        /// master inputs keep their previous values.
        /// </summary>
        private void clearMaster()
        {
            InputPairsButtonUgyfelID.GetPairs.resetData();
            InputDateNyilvDatum.GetTextBoxDB.Text = InputTextIktatoszam.Text = InputTextFelvOSSZEG.Text = "";
        }

        /// <summary>
        /// The event handler and the parameterless overload share one rule, so showMaster can apply
        /// the rule without a sender.
        /// </summary>
        private void Rendszeresseg_SelectedIndexChanged(object sender, EventArgs e)
        {
            Rendszeresseg_SelectedIndexChanged();
        }
        private void Rendszeresseg_SelectedIndexChanged()
        {
            InputTextRendszEgyeb.Visible = InputDropDownRendszeresseg.Value.Equals("X");
        }

        /// <summary>
        /// Uses isnew true, so for a newly picked record LoadEllatas also prefills amounts, dates
        /// and the schedule.
        /// </summary>
        private void ButtonEllFelvetelOK_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                ButtonEllFelvetelOK_Click(con, true);
            }
        }

        private void ButtonEllFelvetelOK_Click(SqlConnection con, bool isnew)
        {
            // NEV combines the customer name with the birth date in CONVERT style 102 (yyyy.mm.dd)
            // in brackets.
            string _selectsql = String.Format(@"SELECT EllFormaTeljesNev,JogcimTeljesNev,UgyfelNev+' ('+ CONVERT(VARCHAR(12),U.SzulIdo,102)+')' AS NEV,FelvEgyFoJov,F.Ugyfelid,F.EllFormaID
                        ,F.FelvetelID,F.FelvEgyFoJov,F.FelvUgyiratszam
                    FROM EllFelvetel F
                    LEFT OUTER JOIN EllForma EF ON F.EllFormaID=EF.EllFormaID
                    LEFT OUTER JOIN EllJogcim EJ ON F.JogcimID=EJ.JogcimID
                    LEFT OUTER JOIN SzeUgyfel U ON F.Ugyfelid=U.Ugyfelid
                    WHERE F.FelvetelID={0}", ToSqlId(InputPairsButtonFelvetelID.TextId));

            var _contable = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, _selectsql);
            if (_contable != null && _contable.Rows.Count > 0)
            {
                InputTextEllatas.Text = _contable.Rows[0]["EllFormaTeljesNev"].ToString();
                InputTextJogcim.Text = _contable.Rows[0]["JogcimTeljesNev"].ToString();
                InputPairsButtonUgyfelID.EnabledButtons = false;
                InputPairsButtonUgyfelID.TextId = _contable.Rows[0]["Ugyfelid"].ToString();
                InputPairsButtonUgyfelID.Text = _contable.Rows[0]["NEV"].ToString();
                // The value round-trips through double so trailing zero decimals are dropped. A
                // NULL in the database gives an empty text box.
                if (!(_contable.Rows[0]["FelvEgyFoJov"] == System.DBNull.Value))
                    InputTextEgyFoJov.Text = Convert.ToDouble(_contable.Rows[0]["FelvEgyFoJov"].ToString()).ToString();
                else
                    InputTextEgyFoJov.Text = "";

                if (isnew)
                {
                    LoadEllatas(con, _contable.Rows[0]["EllFormaID"].ToString(), _contable.Rows[0]["FelvetelID"].ToString()
                        , _contable.Rows[0]["FelvEgyFoJov"].ToString(), _contable.Rows[0]["FelvUgyiratszam"].ToString());
                }
            }
            else
            {
                // No matching EllFelvetel row, including the NULL id case, clears the displayed
                // EllFelvetel fields and the customer pair.
                InputTextEllatas.Text = InputTextJogcim.Text = "";
                InputPairsButtonUgyfelID.GetPairs.resetData();
                InputTextEgyFoJov.Text = "";
            }
        }

        /// <summary>
        /// Does nothing unless EllFormaID is 5033 or 5035. PenzOsszeg comes from the EllEloiras row
        /// with the latest EloirasDatum for the same FelvetelID.
        /// </summary>
        private void LoadEllatas(SqlConnection con, string EllFormaID, string FelvetelID, string FelvEgyFoJov, string FelvUgyiratszam)
        {
            if ((new string[] { "5033", "5035" }).Contains(EllFormaID))
            {
                string _selectsql = String.Format(@"SELECT Keletkezes,ReszlFizKezdet,ReszlFizVege,ReszlFizHonapok
                    ,(SELECT TOP 1 PenzOsszeg FROM EllEloiras EL WHERE EL.FelvetelID={0} ORDER BY EloirasDatum DESC) AS PenzOsszeg
                  FROM EllFelvetelAdosRendPlus PL
                  WHERE PL.FelvetelID={0}", FelvetelID);
                var _contable = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, _selectsql);
                if (_contable != null && _contable.Rows.Count > 0)
                {
                    // One ReszlFizKezdet value fills three date fields at once.
                    InputDateJogosulatlanIgenybevetel.Text = InputDateNyilvDatum.Text = InputDateHatJogeros.Text = _contable.Rows[0]["ReszlFizKezdet"].ToString().ToDateFormat(true);
                    if (!(_contable.Rows[0]["PenzOsszeg"] == System.DBNull.Value))
                        InputTextEredetiOsszeg.Text = InputTextFelvOSSZEG.Text = Convert.ToDouble(_contable.Rows[0]["PenzOsszeg"].ToString()).ToString();
                    if (FelvEgyFoJov != "")
                        InputTextEgyFoJov.Text = Convert.ToDouble(FelvEgyFoJov).ToString();
                    InputTextIktatoszam.Text = FelvUgyiratszam;
                    InputDateVisszafizVege.Text = _contable.Rows[0]["ReszlFizVege"].ToString().ToDateFormat(true);
                    InputDateTudomasSzerzes.Text = _contable.Rows[0]["Keletkezes"].ToString().ToDateFormat(true);
                    // A schedule row is added only when the amount divides evenly by the month
                    // count. For example, 120000 over 12 months gives 10000, and 10000 × 12 =
                    // 120000, so the row is added. For 100000 over 12, integer division gives
                    // 8333, and 8333 × 12 = 99996, so no row is added.
                    if (_contable.Rows[0]["ReszlFizHonapok"] != System.DBNull.Value && _contable.Rows[0]["PenzOsszeg"] != System.DBNull.Value)
                    {
                        int _szam = Convert.ToInt32(InputTextEredetiOsszeg.Text);
                        Int16 _honap = Convert.ToInt16(_contable.Rows[0]["ReszlFizHonapok"]);
                        int _reszletek = _szam / _honap;
                        if (_reszletek * _honap == _szam)
                            AddRowToTemp(con, _reszletek, InputDateNyilvDatum.Text, InputDateVisszafizVege.Text);
                    }
                }
                else
                    InputTextEredetiOsszeg.Text = InputTextFelvOSSZEG.Text = InputDateJogosulatlanIgenybevetel.Text = InputDateNyilvDatum.Text = InputDateHatJogeros.Text = "";
                // Inside the 5033/5035 branch the frequency is set to the "H" code whether or not
                // the query returned a row.
                InputDropDownRendszeresseg.Value = "H";
            }
        }

        /// <summary>
        /// Once a customer is chosen directly, the EllFelvetel picker is locked.
        /// </summary>
        private void ButtonUgyfelOK_Click(object sender, ImageClickEventArgs e)
        {
            InputPairsButtonFelvetelID.EnabledButtons = false;
        }
        /// <summary>
        /// Sets today's date and loads the customer id and the remaining balance of the current
        /// master row. checkDetail later compares entered amounts with TextBoxDBHatralek.
        /// </summary>
        protected void OnNewDetail(object sender, EventArgs e)
        {
            InputDateDateDetail.GetTextBoxDB.Text
                    = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true);
            using (SqlConnection _con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_con.State.Equals(ConnectionState.Open))
                    _con.Open();
                string _hatralek;
                TextBoxDBDetailUgyfelID.Text = selectUser(_con, out _hatralek);
                TextBoxDBHatralek.Text = _hatralek;
            }
        }
        /// <summary>
        /// Also copies whatever InputTextOsszegDetail holds at this point into TextBoxDBOldOsszeg.
        /// checkDetail adds that amount back to the balance when an edit is checked.
        /// </summary>
        protected void OnSelectDetail(object sender, EventArgs e)
        {
            using (SqlConnection _con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_con.State.Equals(ConnectionState.Open))
                    _con.Open();
                string _hatralek;
                TextBoxDBDetailUgyfelID.Text = selectUser(_con, out _hatralek);
                TextBoxDBHatralek.Text = _hatralek;
            }
            TextBoxDBOldOsszeg.Text = InputTextOsszegDetail.Text;
        }
        /// <summary>
        /// Edit and Post on the detail control happen only after checkDetail accepts the amount.
        /// </summary>
        protected void OnEditDetail(object sender, EventArgs e)
        {
            if (!checkDetail(true)) return;
            MyDetailControl.Edit(true);
        }
        protected void OnPostDetail(object sender, EventArgs e)
        {
            if (!checkDetail()) return;
            MyDetailControl.Post();
        }

        /// <summary>
        /// Checks run in this order: a missing old amount blocks an update, then an amount below 1
        /// is rejected, then the amount is compared with the balance. Example: balance 5000 and old
        /// amount 2000; an update to 6000 passes because the limit is 7000, but a new entry of 6000
        /// fails because the limit is 5000.
        /// </summary>
        private bool checkDetail(bool update = false)
        {
            if (update && TextBoxDBOldOsszeg.Text.Length==0)
            {
                MyMasterPage.getMyMasterPage().getMessageControl().myInitPage(false, "Az összeg nem módosítható, kérem törölje, majd vigye fel az új értéket", "540");
                return false;
            }
            if (double.Parse(InputTextOsszegDetail.Text) < 1)
            {
                MyMasterPage.getMyMasterPage().getMessageControl().myInitPage(false, "A beírt összegnek 0-nál nagyobbnak kell lennie", "540");
                return false;
            }
            if (double.Parse(InputTextOsszegDetail.Text) > double.Parse(TextBoxDBHatralek.Text) + (update ? double.Parse(TextBoxDBOldOsszeg.Text) : 0))
            {
                MyMasterPage.getMyMasterPage().getMessageControl().myInitPage(false, "A beírt összeg nagyobb mint az ügyfél hátraléka", "540");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hatralek is the master OSSZEG minus the sum of its detail OSSZEG values, with ISNULL
        /// giving 0 when there are none. For example, 10000 with payments of 3000 and 2000 gives
        /// 5000. When index is null, the current TextBoxDBVisszafizetendoID value is used.
        /// </summary>
        private string selectUser(SqlConnection con, out string hatralek, string index = null)
        {
            var _rowcollection = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, String.Format(@"
                    SELECT F.UgyfelID
                        ,V.OSSZEG-ISNULL( (SELECT SUM(OSSZEG) FROM Ell_visszafizetve VF WHERE VF.VisszafizetendoID=V.VisszafizetendoID),0) AS Hatralek 
                    FROM ELL_Visszafizetendo V 
                    LEFT OUTER JOIN EllFelvetel F ON V.FelvetelID=F.FelvetelID
                    WHERE VisszafizetendoID={0}", ToSqlId(index ?? TextBoxDBVisszafizetendoID.Text)), null, null, false);
            hatralek = _rowcollection["Hatralek"].ToString();
            return _rowcollection["UgyfelID"].ToString();
        }
        /// <summary>
        /// Returns only the customer id and discards the balance. Both branches call the out
        /// overload, passing index only when one is given.
        /// </summary>
        private string selectUser(SqlConnection con, string index = null)
        {
            string _hatralek = null;
            if (index == null)
            {
                return selectUser(con, out _hatralek);
            }
            else
            {
                return selectUser(con, out _hatralek, index);
            }
        }

        /// <summary>
        /// Stores the chosen customer id as the report parameter and opens the Visszafizetesek
        /// report in a 1000×670 popup.
        /// </summary>
        protected void OnPrintUgyfel(object sender, EventArgs e)
        {
            ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), InputPairsButtonUgyfelID.TextId);
            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/Visszafizetesek.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
        }
        /// <summary>
        /// Does nothing unless the filter control has stored its data source in Session under the
        /// key built from the table name, the control ID and the modal flag.
        /// </summary>
        protected void onPrint(object sender, EventArgs e)
        {
            if (Session[kozszolgalati.pages.UserControls.SzukitoControl.getSESSION_SzukitoGridDataSource("ELL_Visszafizetendo", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(Page))] == null)
            {
                return;
            }
            SqlCommand _cmd = (SqlCommand)SzukitoControlMaster.Szukites_Panel_SQL_Create(
                SzukitoControlMaster.Grid,
                (System.Web.UI.WebControls.SqlDataSource)Session[kozszolgalati.pages.UserControls.SzukitoControl.getSESSION_SzukitoGridDataSource("ELL_Visszafizetendo", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(Page))],
                false, MyMasterControl.getWhere_plus()
                );
            // The ORDER BY part is cut off the rebuilt filter SQL before the command and the
            // Tartozo selection are handed to the report.
            _cmd.CommandText = _cmd.CommandText.Substring(0, _cmd.CommandText.IndexOf("ORDER BY"));
            ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), new object[] { _cmd, DropDownListTartozo.SelectedValue });
            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../../../pages/WinIKSZ_Szoc/report/VisszafizetesekMind.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
        }

        /// <summary>
        /// Static, so it can be called without an instance of this page. It sums the balances,
        /// computed as in selectUser, of all rows with KotelezettID 0 for one customer. A positive
        /// sum gives a message with the amount rounded, for example 1234.6 becomes 1235. A zero,
        /// negative or NULL sum gives an empty string.
        /// </summary>
        public static string GetHatralekOsszeg(SqlConnection con, string UgyfelID, bool IsAdmin)
        {
            string _selectSQL = String.Format(@"
                SELECT SUM(Hatralek) AS Hatralek FROM (
                    SELECT 
	                    V.OSSZEG-ISNULL( (SELECT SUM(OSSZEG) FROM Ell_visszafizetve VF where VF.VisszafizetendoID=V.VisszafizetendoID),0) AS Hatralek
                    FROM ELL_Visszafizetendo V
                    left outer join EllFelvetel F ON V.FelvetelID=F.FelvetelID
                    left outer join SzeUgyfel U ON U.UgyfelID=F.UgyfelID
                    WHERE KotelezettID=0 AND F.UgyfelID={0}
                ) kk", ToSqlId(UgyfelID));
            try
            {
                var _rows = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, _selectSQL);
                if (_rows != null && _rows.Rows.Count > 0 && _rows.Rows[0]["Hatralek"] != System.DBNull.Value)
                {
                    var _hatralek = Convert.ToDouble(_rows.Rows[0]["Hatralek"]);
                    if (_hatralek > 0)
                    {
                        string _template = "Az ügyfélnek letiltásból eredő hátraléka van ({0} Ft)";
                        return String.Format(_template, Convert.ToInt32(Math.Round(_hatralek)).ToString());
                    }
                }
            }
            catch (Exception _ex)
            {
                // An exception turns into the message after a newline for admins and an empty
                // string for everyone else, so callers always get a string back.
                return IsAdmin ? (Environment.NewLine + _ex.Message) : "";
            }
            return "";
        }

        /// <summary>
        /// Fills the frequency drop-down from RendszeressegType.
        /// </summary>
        private void dataSourceCharge()
        {
            InputDropDownRendszeresseg.loadFromArray(RendszeressegType, true, "");
        }

        /// <summary>
        /// Creates the schedule temp table on first use by initialising the grid manually and then
        /// reading the table again. It adds one row covering kezdet to vege and stores the table
        /// back in the control.
        /// </summary>
        private void AddRowToTemp(SqlConnection con, int reszlet, string kezdet, string vege)
        {
            try
            {
                var _tempdata = TempControlUtemezes.getDataTable();
                if (_tempdata == null)
                {
                    kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(con, MyMasterPage.getMyMasterPage(), TabPanelTempControlUtemezes, null);
                    _tempdata = TempControlUtemezes.getDataTable();
                }
                DataRow _newsor = _tempdata.NewRow();
                _newsor["Kezdete"] = kezdet.ToDate();
                _newsor["Osszeg"] = reszlet;
                _newsor["Vege"] = vege.ToDate();
                _tempdata.Rows.Add(_newsor);
                // AcceptChanges marks the new row as Unchanged instead of Added before the table
                // is handed back to the control.
                _tempdata.AcceptChanges();
                TempControlUtemezes.setDataTable(_tempdata);
                TempControlUtemezes.refresh();
            }
            catch (Exception)
            { }
        }
    }
}
