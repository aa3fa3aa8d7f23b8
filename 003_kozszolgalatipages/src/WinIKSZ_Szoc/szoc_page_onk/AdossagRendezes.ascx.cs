/*
 * Edits one EllFelvetelAdosRendPlus record tied to a request ID, an admission ID, or both: two
 * amounts, a start date, an instalment schedule, a legal entity and an optional earlier request.
 * The host first sets Type, then calls load, which fills the inputs and shows or hides the
 * control. SelectElozoKerelem lists an earlier record for the same client and caches it in the
 * page store, where the drop-down's change handler reads it back to refill the inputs. Changes are
 * written either directly by save (an insert-or-update), or through setTempTable, which places a
 * one-row DataTable in Session for MasterControl. Update, Delete and SaveElozoKerelem relink the
 * admission ID. PanelElozo.Visible is shared state and decides whether the earlier-request ID is
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Web.Services2.Dime;
using AjaxControlToolkit;
using Fuggvenyek;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public class AdossagRendezes : System.Web.UI.UserControl
    {
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected System.Web.UI.WebControls.Panel PanelAlapAdatok;
        protected System.Web.UI.WebControls.Panel PanelElozo;
        protected InputDropDownSimple InputDropDownElozo;
        protected InputTextSimple InputTextSimpleBeerkezes;
        protected InputTextSimple InputTextSimpleJogcim;
        protected BreakLine BreaklineElozo;
        protected InputText InputTextAdossag;
        protected InputDate InputDateKeletkezes;
        protected InputPairsButton InputPairsButtonJogiSzemelyID;
        protected InputText InputTextOnresz;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Panel PanelAlapAdatok2;
        protected InputDate InputDateReszlFizKezdet;
        protected InputText InputTextReszlFizHonapok;
        protected System.Web.UI.WebControls.ImageButton ImageButtonKorabbiAthoz;
        protected InputDate InputDateReszlFizVege;
        protected InputText InputTextFelvetelID;

        /// <summary>
        /// Kerelem makes the inputs writable and shows the end-date button. Tamogatas makes the
        /// inputs read-only and hides that button.
        /// </summary>
        public enum ControlType { Kerelem, Tamogatas }
        private ControlType type;
        public InputPairsButton ButtonJogiSzemelyID { get { return InputPairsButtonJogiSzemelyID; } }
        /// <summary>
        /// Setting the value also applies it. For example, Tamogatas gives b = false, so
        /// SetReadOnly(false) locks the inputs and ImageButtonKorabbiAthoz is hidden.
        /// </summary>
        public ControlType Type { 
            get { return type; } 
            set { 
                type = value;

                bool b = type.Equals(ControlType.Kerelem);

                SetReadOnly(b);

                ImageButtonKorabbiAthoz.Visible = b;
            }
        }
        public InputDropDownSimple DropDownElozo { get { return this.InputDropDownElozo; } }
        /// <summary>
        /// One chained assignment switches the seven data inputs and the end-date button. The
        /// earlier-request drop-down and the FelvetelID box keep their state.
        /// </summary>
        public void SetEnabledFields(bool state)
        {
            var i = InputTextAdossag;
            var j = InputDateKeletkezes;
            var l = InputPairsButtonJogiSzemelyID;
            var n = InputTextOnresz;
            var o = InputDateReszlFizKezdet;
            var p = InputTextReszlFizHonapok;

            ImageButtonKorabbiAthoz.Enabled = InputDateReszlFizVege.Enabled = p.Enabled = o.Enabled = n.Enabled = l.Enabled = j.Enabled = i.Enabled = state;
        }
        /// <summary>
        /// A true argument means editable, so ReadOnly receives its negation for the six text and
        /// date inputs. The legal-entity picker is switched through its button's CurrentEnabled
        /// instead.
        /// </summary>
        private void SetReadOnly(bool enabled)
        {
            var g = InputTextOnresz;
            var h = InputTextAdossag;
            var i = InputDateKeletkezes;
            var j = InputDateReszlFizKezdet;

            InputDateReszlFizVege.ReadOnly = InputTextReszlFizHonapok.ReadOnly = j.ReadOnly = i.ReadOnly = h.ReadOnly = g.ReadOnly = !enabled;
            InputPairsButtonJogiSzemelyID.GetButton.CurrentEnabled = enabled;
        }
        /// <summary>
        /// Handlers are attached again on every request because subscriptions do not survive a
        /// postback. AutoPostBack makes a new choice in the earlier-request list post back at once,
        /// so the inputs are refilled on the server.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ImageButtonKorabbiAthoz.Click += ImageButtonKorabbiAthoz_Click;
            InputDropDownElozo.GetControl.AutoPostBack = true;
            InputDropDownElozo.GetControl.SelectedIndexChanged += GetControl_SelectedIndexChanged;
        }

        private void ImageButtonKorabbiAthoz_Click(object sender, ImageClickEventArgs e)
        {
            SetReszletVege();
        }
        /// <summary>
        /// The end date is the start plus the month count, minus one day. For example, a start on
        /// the 1st of a month with 12 months ends on the last day of the month before, one year
        /// later. int.Parse throws if the month text is not a whole number.
        /// </summary>
        private void SetReszletVege() 
        {
            // If either the start date or the month count is empty, any existing end date is left
            // unchanged.
            if (InputDateReszlFizKezdet.Text.Length == 0 || InputTextReszlFizHonapok.Text.Length == 0) return;
            InputDateReszlFizVege.Text = Fuggvenyek.Extensions.ToStr(InputDateReszlFizKezdet.Date.AddMonths(int.Parse(InputTextReszlFizHonapok.Text)).AddDays(-1));
        }

        /// <summary>
        /// A  szolgáltatásból jön a kérelem ID, de;
        /// A TAMOGATÁSBÓL jön a felvételi ID:
        /// Cél, hogy a tám. f. rögzítése a kérelemadata alapján elérhető legyen
        /// </summary>
        public void load(SqlConnection con, InterfaceMaster master, int EllFormaID, int KerelemID, int FelvetelID)
        {
            // When the form is neither of the two EllformaConst debt-settlement forms, or the
            // database type is 1, the control is cleared and hidden and no query runs.
            if (!new int[] { EllformaConst.ID_TTADOSR_P, EllformaConst.ID_TTADOSR_T }.Contains(EllFormaID) || Szoc.WinIKSZ.getDBTipusStatic().Equals(1))
            {
                ResetControl(false);
                return;
            }

            // TOP 1 takes a single row that matches either ID. Style 102 returns dates as
            // yyyy.mm.dd text, which goes straight into the date inputs. The joins add the legal
            // entity's name and the earlier request's submission date, legal title and file number
            // for display.
            string valueToLoad = String.Format(@"SELECT TOP 1 A.ID,A.KerelemID,A.FelvetelID,A.Onresz,A.Adossag,CONVERT(varchar(10), A.Keletkezes, 102) Keletkezes,A.JogiSzemelyID
                    ,CONVERT(varchar(10), A.ReszlFizKezdet, 102) ReszlFizKezdet,CONVERT(varchar(10), A.ReszlFizVege, 102) ReszlFizVege
                    ,A.ReszlFizHonapok,A.ElozoKerelemID, J.Nev, K.BeadasDatuma, JO.Jogcim,K.Ugyiratszam
                FROM EllFelvetelAdosRendPlus A
                LEFT OUTER JOIN JogiSzemely J ON A.JogiSzemelyID=J.JogiSzemelyID
                LEFT OUTER JOIN EllKerelem K ON A.ElozoKerelemID=K.KerelemID
                LEFT OUTER JOIN EllJogcim JO ON K.JogcimID=JO.JogcimID
                WHERE A.KerelemID = {0} OR A.FelvetelID = {1}", KerelemID, FelvetelID);

            // The reset runs before the ID check, so a brand-new record (both IDs 0) still gets a
            // visible, empty form with required validation switched on.
            ResetControl(true);

            // For example, KerelemID 0 and FelvetelID 0 give a sum of 0, so there is nothing to
            // load.
            if (KerelemID + FelvetelID <= 0) 
                return;

            try
            {
                var dt = DBFuncs.getValueFromSqlCon<DataTable>(con, valueToLoad);
                if (dt != null && dt.Rows.Count > 0)
                {
                    InputTextFelvetelID.Text = dt.Rows[0]["FelvetelID"].ToString();
                    // Passing the amount through double before ToString drops the trailing zeros
                    // that a decimal value prints. For example, 1500.0000 becomes 1500.
                    InputTextOnresz.Text = Convert.ToDouble(dt.Rows[0]["Onresz"]).ToString();
                    InputTextAdossag.Text = Convert.ToDouble(dt.Rows[0]["Adossag"]).ToString();
                    InputDateKeletkezes.Text = dt.Rows[0]["Keletkezes"].ToString();
                    InputDateReszlFizKezdet.Text = dt.Rows[0]["ReszlFizKezdet"].ToString();
                    InputDateReszlFizVege.Text = dt.Rows[0]["ReszlFizVege"].ToString();
                    InputTextReszlFizHonapok.Text = dt.Rows[0]["ReszlFizHonapok"].ToString();
                    InputPairsButtonJogiSzemelyID.TextId = dt.Rows[0]["JogiSzemelyID"].ToString();
                    InputPairsButtonJogiSzemelyID.Text = dt.Rows[0]["Nev"].ToString();

                    // The drop-down receives a single pair, with the file number as its text and
                    // the ID as its value, so only the linked earlier request is offered.
                    if (dt.Rows[0]["ElozoKerelemID"].ToString().Length != 0)
                    {
                        string[,] v = { { dt.Rows[0]["Ugyiratszam"].ToString(), dt.Rows[0]["ElozoKerelemID"].ToString() } };
                        InputDropDownElozo.loadFromArray(v, false);
                        Loadkerelem(dt.Rows[0]);
                        PanelElozo.Visible = BreaklineElozo.Visible = true;
                    }
                    else
                    {
                        ClearElozoKerelem();
                        PanelElozo.Visible = BreaklineElozo.Visible = false;
                    }
                }
                else
                {
                    // When nothing is found for an admission, the control hides itself. For a
                    // request alone, the empty form stays visible so data can be entered.
                    if (FelvetelID > 0)
                        this.Visible = false;
                }
            }
            catch (System.Data.SqlClient.SqlException exception)
            {
                master.SetExceptionLabel(exception, "Hiba történt a települési adósságrendezési adatainak betöltése közben.");
                return;
            }
        }

        /// <summary>
        /// Both panels' inputs go back to their defaults. The control's visibility and the
        /// required-field grouping then follow the flag.
        /// </summary>
        public void ResetControl(bool isAdosagRendezesi)
        { 
            Classes.Controls_Muveletek.ControlDefault(PanelAlapAdatok, PanelAlapAdatok2);

            this.Visible = isAdosagRendezesi;

            IsVisibleSettings(isAdosagRendezesi);
        }
        /// <summary>
        /// When required, the six key inputs join the "InsAlapData" validation group. Otherwise
        /// they move to "ValidNone", which takes them out of that group.
        /// </summary>
        public void IsVisibleSettings(bool IsRequired)
        {
            var f = InputTextAdossag;
            var g = InputDateKeletkezes;
            var i = InputPairsButtonJogiSzemelyID;
            var k = InputTextOnresz;

            InputDateReszlFizKezdet.ValidationGroup = InputTextReszlFizHonapok.ValidationGroup = k.ValidationGroup = i.ValidationGroup = g.ValidationGroup = f.ValidationGroup = IsRequired ? "InsAlapData" : "ValidNone";
        }
        /// <summary>
        /// The same key names the Session slot, the temp item and its ID, so SetPostID finds
        /// exactly what setTempTable registered.
        /// </summary>
        private string AdossagRendezesID
        {
            get { return "SESSION_EllFelvetelAdosRendPlus"; }
        }
        /// MasterControl
        public void SetPostID(MasterControl mc, string PostID)
        {
            Classes.TempOperation to = mc.getItemTempTable(AdossagRendezesID);
            to.setPostID(PostID);
        }
        /// MasterControl
        public bool setTempTable(MasterControl mc, InterfaceMaster master, int? KerelemID, int? FelvetelID)
        {
            SetReszletVege();
            DataTable dt = new DataTable();

            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("KerelemID", typeof(int));
            dt.Columns.Add("FelvetelID", typeof(int));
            dt.Columns.Add("Onresz", typeof(decimal));
            dt.Columns.Add("Adossag", typeof(decimal));
            dt.Columns.Add("Keletkezes", typeof(DateTime));
            dt.Columns.Add("JogiSzemelyID", typeof(int));
            dt.Columns.Add("ReszlFizKezdet", typeof(DateTime));
            dt.Columns.Add("ReszlFizVege", typeof(DateTime));
            dt.Columns.Add("ReszlFizHonapok", typeof(short));
            dt.Columns.Add("ElozoKerelemID", typeof(int));

            DataRow r = dt.NewRow();

            // A zero or missing ID is left as DBNull rather than stored as 0.
            if (KerelemID.GetValueOrDefault() != 0) r["KerelemID"] = KerelemID;
            if (FelvetelID.GetValueOrDefault() != 0) r["FelvetelID"] = FelvetelID;

            // An earlier-request ID is stored only while the earlier-request panel is visible.
            if (PanelElozo.Visible) r["ElozoKerelemID"] = InputDropDownElozo.Value;

            if (InputTextOnresz.Text.Length > 0) r["Onresz"] = double.Parse(InputTextOnresz.Text);
            if (InputTextAdossag.Text.Length > 0) r["Adossag"] = double.Parse(InputTextAdossag.Text);
            // The date text is assigned to a DateTime column, and the DataTable converts it on
            // assignment. Text that cannot be converted throws.
            if (!string.IsNullOrEmpty(InputDateKeletkezes.Text)) r["Keletkezes"] = InputDateKeletkezes.Text;
            if (!string.IsNullOrEmpty(InputDateReszlFizKezdet.Text)) r["ReszlFizKezdet"] = InputDateReszlFizKezdet.Text;
            // Whether a legal entity is present is judged by the displayed name, but the value
            // stored is the hidden TextId.
            if (InputPairsButtonJogiSzemelyID.Text.Length > 0) r["JogiSzemelyID"] = int.Parse(InputPairsButtonJogiSzemelyID.TextId);
            if (!string.IsNullOrEmpty(InputDateReszlFizVege.Text)) r["ReszlFizVege"] = InputDateReszlFizVege.Text;
            if (InputTextReszlFizHonapok.Text.Length > 0) r["ReszlFizHonapok"] = short.Parse(InputTextReszlFizHonapok.Text);

            dt.Rows.Add(r);

            Session[AdossagRendezesID] = dt;

            // For database type 1 the work ends with the Session row, and no temp operation is
            // registered.
            if (Szoc.WinIKSZ.getDBTipusStatic().Equals(1)) return true;

            // The key column is FelvetelID whenever it has a value, otherwise KerelemID, and its
            // value is passed as text. For example, FelvetelID null with KerelemID 42 gives
            // "KerelemID" and "42". HasValue is true even for 0, so a FelvetelID of 0 still
            // selects FelvetelID.
            Classes.TempOperation to = new Classes.TempOperation(AdossagRendezesID,
                new TempControl()
                {
                    ID = AdossagRendezesID,
                    SessionDataTableName = AdossagRendezesID
                },
                new SqlDataSource()
                {
                    SelectCommand = @"SELECT KerelemID,FelvetelID,Onresz,Adossag,Keletkezes,JogiSzemelyID,ReszlFizKezdet,ReszlFizVege,ReszlFizHonapok,ElozoKerelemID

                                          FROM EllFelvetelAdosRendPlus
                                          WHERE KerelemID = {0} OR FelvetelID = {1}",
                    UpdateCommand = @"KerelemID,FelvetelID,Onresz,Adossag,Keletkezes,JogiSzemelyID,ReszlFizKezdet,ReszlFizVege,ReszlFizHonapok,ElozoKerelemID",
                },
                "EllFelvetelAdosRendPlus",
                FelvetelID.HasValue ? "FelvetelID" : "KerelemID",
                "ID",
                master,
                false,
                FelvetelID.HasValue ? FelvetelID.ToString() : KerelemID.ToString());

            mc.putListTempTable(to);

            return true;
        }
        /// <summary>
        /// The arguments arrive as FelvetelID then KerelemID, but the format places kerelem at {0}.
        /// For example, FelvetelID "12" and KerelemID "34" set FelvetelID=12 on the rows whose
        /// KerelemID is 34. Nothing runs if either string is not an integer.
        /// </summary>
        public void Update(SqlConnection con, string FelvetelID, string KerelemID)
        {
            if (Szoc.WinIKSZ.getDBTipusStatic().Equals(1)) return;

            int kerelem, felvetel;
            if (!int.TryParse(KerelemID, out kerelem) || !int.TryParse(FelvetelID, out felvetel)) return;

            string sqlcom = String.Format("UPDATE EllFelvetelAdosRendPlus SET FelvetelID={1} WHERE KerelemID={0}", kerelem, felvetel);
            DBFuncs.execSqlcon(con, sqlcom, this.Page);
        }
        /// <summary>
        /// The row is kept; only its link to the admission is cleared.
        /// </summary>
        public void Delete(SqlConnection con, string KerelemID)
        {
            if (Szoc.WinIKSZ.getDBTipusStatic().Equals(1)) return;

            int kerelem;
            if (!int.TryParse(KerelemID, out kerelem)) return;

            string sqlcom = String.Format("UPDATE EllFelvetelAdosRendPlus SET FelvetelID=Null WHERE KerelemID={0};", kerelem);
            DBFuncs.execSqlcon(con, sqlcom, this.Page);
        }
        #region elozo kerelem
        /// <summary>
        /// Index 0 counts as no choice. Only the earlier request's date and title boxes are
        /// cleared, and the data inputs keep their values.
        /// </summary>
        private void GetControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InputDropDownElozo.SelectedIndex == 0)
            {
                ClearElozoKerelem();
                return;
            }

            // This reads the table that SelectElozoKerelem stored under the same three keys, so
            // that method must have run on an earlier request.
            var dt = Classes.ServerVariables.Store.getLocalParamsWithPars<DataTable>(this.Page, "EllKerelem", "14", "ElozoKerelem");
            // Rows are matched by comparing the KerelemID text with the drop-down value. The first
            // match fills every data input, the legal entity and FelvetelID.
            var v = dt.AsEnumerable().Where(item => item["KerelemID"].ToString().Equals(InputDropDownElozo.Value));

            if (v.Count() > 0)
            {
                var dr = v.ToArray()[0];
                Loadkerelem(dr);
                InputTextOnresz.Text = Convert.ToDouble(dr["Onresz"]).ToString();
                InputTextAdossag.Text = Convert.ToDouble(dr["Adossag"]).ToString();
                InputDateKeletkezes.Text = dr["Keletkezes"].ToString();
                InputDateReszlFizKezdet.Text = dr["ReszlFizKezdet"].ToString();
                InputDateReszlFizVege.Text = dr["ReszlFizVege"].ToString();
                InputTextReszlFizHonapok.Text = dr["ReszlFizHonapok"].ToString();
                InputPairsButtonJogiSzemelyID.TextId = dr["JogiSzemelyID"].ToString();
                InputPairsButtonJogiSzemelyID.Text = dr["Nev"].ToString();
                InputTextFelvetelID.Text = dr["FelvetelID"].ToString();
            }
        }
        /// <summary>
        /// The lookup runs only for the two listed form IDs, with both strings present, newAdat
        /// true, a database type other than 1 and an integer client ID. Otherwise the
        /// earlier-request panel is just hidden.
        /// </summary>
        public void SelectElozoKerelem(SqlConnection con, string EllFormaID, string UgyfelID, bool newAdat)
        {
            int ugyfel;
            if (!string.IsNullOrEmpty(EllFormaID) && !string.IsNullOrEmpty(UgyfelID)
                && new[] { "5033", "5035" }.Contains(EllFormaID)
                && newAdat != false
                && !Szoc.WinIKSZ.getDBTipusStatic().Equals(1)
                && int.TryParse(UgyfelID, out ugyfel))
            {
                // This query joins EllKerelem on A.KerelemID, so each listed row carries the
                // earlier request's own file number. Because of TOP 1, the list holds at most one
                // earlier record.
                string sqlcom = String.Format(@"SELECT TOP 1 K.Ugyiratszam,A.KerelemID,A.ID,A.FelvetelID,A.Onresz,A.Adossag,CONVERT(varchar(10), A.Keletkezes, 102) Keletkezes,A.JogiSzemelyID
                    ,CONVERT(varchar(10), A.ReszlFizKezdet, 102) ReszlFizKezdet,CONVERT(varchar(10), A.ReszlFizVege, 102) ReszlFizVege
                    ,A.ReszlFizHonapok,A.ElozoKerelemID, J.Nev, K.BeadasDatuma, JO.Jogcim,K.Ugyiratszam
                FROM EllFelvetelAdosRendPlus A
                LEFT OUTER JOIN JogiSzemely J ON A.JogiSzemelyID=J.JogiSzemelyID
                LEFT OUTER JOIN EllKerelem K ON A.KerelemID=K.KerelemID
                LEFT OUTER JOIN EllJogcim JO ON K.JogcimID=JO.JogcimID
                WHERE K.EllFormaID={0} AND K.UgyfelID={1} AND A.ID IS NOT NULL", EllFormaID, ugyfel);
                DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, sqlcom);

                if (dt != null && dt.Rows.Count > 0)
                {
                    PanelElozo.Visible = BreaklineElozo.Visible = true;
                    Classes.ServerVariables.Store.storeLocalParamsWithPars<DataTable>(this.Page, "EllKerelem", "14", dt, "ElozoKerelem");
                    InputDropDownElozo.loadFromDataTable(dt, true);
                    // The condition above already required newAdat to be true, so the drop-down
                    // ends up enabled here.
                    InputDropDownElozo.Enabled = newAdat;
                }
                else
                {
                    // The cached rows are cleared as well, so a later selection cannot read rows
                    // from a previous lookup.
                    PanelElozo.Visible = BreaklineElozo.Visible = InputDropDownElozo.Enabled = false;
                    ClearElozoKerelem();

                    Classes.ServerVariables.Store.clearLocalParamsWithPars(this.Page, "EllKerelem", "14", "ElozoKerelem");
                }
            }
            else
                PanelElozo.Visible = BreaklineElozo.Visible = false;
        }
        private void ClearElozoKerelem()
        {
            InputTextSimpleBeerkezes.Text = InputTextSimpleJogcim.Text = "";
        }
        /// <summary>
        /// Shared by load and by the selection handler. The submission date is reformatted through
        /// ToDateFormat before it is shown.
        /// </summary>
        private void Loadkerelem(DataRow dr)
        {
            InputTextSimpleBeerkezes.Text = dr["BeadasDatuma"].ToString().ToDateFormat();
            InputTextSimpleJogcim.Text = dr["Jogcim"].ToString();
        }
        /// <summary>
        /// The update runs when an earlier request is chosen in a visible panel, or whenever the
        /// database type is 0. It stops if the drop-down value or KerelemID is not an integer.
        /// </summary>
        public void SaveElozoKerelem(SqlConnection con, string KerelemID)
        {
            if ((PanelElozo.Visible && InputDropDownElozo.SelectedIndex > 0)
                || Szoc.WinIKSZ.getDBTipusStatic().Equals(0))
            {
                int elozo, kerelem;
                if (!int.TryParse(InputDropDownElozo.Value, out elozo) || !int.TryParse(KerelemID, out kerelem)) return;

                // Order matters. For example, with earlier request 7 and new request 9, the
                // admission rows move from 7 to 9 first. The debt record of 9 then reads that
                // moved admission's ID, and finally the debt record of 7 loses its link.
                string sqlcom = String.Format(@"UPDATE EllFelvetel SET KerelemID={1} WHERE KerelemID={0}; 
                      UPDATE EllFelvetelAdosRendPlus SET FelvetelID=(SELECT FelvetelID FROM EllFelvetel WHERE KerelemID={1}) WHERE KerelemID={1};
                      UPDATE EllFelvetelAdosRendPlus SET FelvetelID=Null WHERE KerelemID={0};", elozo, kerelem);

                DBFuncs.execSqlcon(con, sqlcom, this.Page);
            }
        }
        #endregion

        /// <summary>
        /// This uses the same guard as load and returns false when skipped or when SQL fails. The
        /// script inserts when no row matches either ID; otherwise it overwrites every row that
        /// matches either ID.
        /// </summary>
        public bool save(SqlConnection connect, InterfaceMaster master, int EllFormaID, int KerelemID, int FelvetelID)
        {
            if (!new int[] { EllformaConst.ID_TTADOSR_P, EllformaConst.ID_TTADOSR_T }.Contains(EllFormaID) || Szoc.WinIKSZ.getDBTipusStatic().Equals(1))
                return false;

            string ScSql = @"
IF NOT EXISTS (SELECT TOP 1 1 FROM EllFelvetelAdosRendPlus WHERE KerelemID = @KerelemID OR FelvetelID = @FelvetelID)

INSERT INTO EllFelvetelAdosRendPlus(KerelemID, FelvetelID, Onresz, Adossag, Keletkezes, JogiSzemelyID, ReszlFizKezdet, ReszlFizVege, ReszlFizHonapok, ElozoKerelemID)
VALUES (@KerelemID, @FelvetelID, @Onresz, @Adossag, @Keletkezes, @JogiSzemelyID, @ReszlFizKezdet, @ReszlFizVege, @ReszlFizHonapok, @ElozoKerelemID)

ELSE

UPDATE EllFelvetelAdosRendPlus SET KerelemID = @KerelemID, FelvetelID = @FelvetelID, Onresz = @Onresz, Adossag = @Adossag, Keletkezes = @Keletkezes
    , JogiSzemelyID = @JogiSzemelyID, ReszlFizKezdet = @ReszlFizKezdet, ReszlFizVege = @ReszlFizVege, ReszlFizHonapok = @ReszlFizHonapok
    , ElozoKerelemID = @ElozoKerelemID
WHERE KerelemID = @KerelemID OR FelvetelID = @FelvetelID;
";

            // Every parameter the SQL uses is supplied; empty inputs are passed as NULL.
            int elozo;
            // The earlier-request ID is sent only when the panel is visible and its value parses
            // as an integer; otherwise NULL is stored.
            bool vanElozo = PanelElozo.Visible && int.TryParse(InputDropDownElozo.Value, out elozo);
            var scPars = new List<SqlParameter>()
            { 
                new SqlParameter(){ ParameterName = "@KerelemID", SqlDbType = SqlDbType.Int, Value = KerelemID },
                new SqlParameter(){ ParameterName = "@FelvetelID", SqlDbType = SqlDbType.Int, Value = FelvetelID },
                new SqlParameter(){ ParameterName = "@Onresz", SqlDbType = SqlDbType.Money, Value = InputTextOnresz.DoubleValue },
                new SqlParameter(){ ParameterName = "@Adossag", SqlDbType = SqlDbType.Money, Value = InputTextAdossag.DoubleValue },
                new SqlParameter(){ ParameterName = "@Keletkezes", SqlDbType = SqlDbType.DateTime, Value = string.IsNullOrEmpty(InputDateKeletkezes.Text) ? (object)DBNull.Value : InputDateKeletkezes.Date },
                new SqlParameter(){ ParameterName = "@JogiSzemelyID", SqlDbType = SqlDbType.Int, Value = string.IsNullOrEmpty(InputPairsButtonJogiSzemelyID.TextId) ? (object)DBNull.Value : int.Parse(InputPairsButtonJogiSzemelyID.TextId) },
                new SqlParameter(){ ParameterName = "@ReszlFizKezdet", SqlDbType = SqlDbType.DateTime, Value = string.IsNullOrEmpty(InputDateReszlFizKezdet.Text) ? (object)DBNull.Value : InputDateReszlFizKezdet.Date },
                new SqlParameter(){ ParameterName = "@ReszlFizVege", SqlDbType = SqlDbType.DateTime, Value = string.IsNullOrEmpty(InputDateReszlFizVege.Text) ? (object)DBNull.Value : InputDateReszlFizVege.Date },
                new SqlParameter(){ ParameterName = "@ReszlFizHonapok", SqlDbType = SqlDbType.SmallInt, Value = string.IsNullOrEmpty(InputTextReszlFizHonapok.Text) ? (object)DBNull.Value : short.Parse(InputTextReszlFizHonapok.Text) },
                new SqlParameter(){ ParameterName = "@ElozoKerelemID", SqlDbType = SqlDbType.Int, Value = vanElozo ? (object)int.Parse(InputDropDownElozo.Value) : DBNull.Value }
            };

            // Only SQL errors are turned into a label message and false. Parse errors from the
            // parameter list above are thrown before this point.
            try
            {
                DBFuncs.execSqlcon(connect, ScSql, scPars.ToArray());
            }
            catch (SqlException exception)
            {
                master.SetExceptionLabel(exception);
                return false;
            }

            return true;
        }
    }
}
