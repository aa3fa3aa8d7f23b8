/*
 * Lets a user edit the per-person income rows of a client's household or family and derives the
 * per-capita income from them, all inside a modal popup. initPage finds or creates the family or
 * household, keeps the hidden-field values in ViewState under PARS_TIPUSID and seeds the rows
 * through initTable and loadTheLast. load runs on every request: it restores those values, sets
 * the dsHaztartas parameters, rebinds TempControlHaztartas and attaches the event handlers. Edits
 * are mirrored into a per-module table in ServerVariables.Store by updateUgyfelParAndJov.
 * ReturnEgyFoJovClick computes the average, writes membership rows and sets Session[PARS_ISSAVE].
 * setTempTable and SetPostID pass the rows on to the MasterControl only while that session flag is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using BelneDex;
using kozszolgalati.Classes;
using ServerVariables = kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class EgyFoJovControl : System.Web.UI.UserControl, IInputControls
    {
        /// <summary>
        /// ViewState key for the Hashtable that initPage fills with the hidden-field values and the
        /// family or household ID. load returns early while it is null, and resetControl(true, …)
        /// clears it.
        /// </summary>
        public static string PARS_TIPUSID = "EgyFoJovControlParams";

        /// <summary>
        /// Session key holding the TagID (client ID) once rows were accepted, copied or imported.
        /// setTempTable and SetPostID act only while it is non-null. CancelEgyFoJovClick and
        /// resetControl clear it, and initPage skips reloading when it equals the client passed in.
        /// </summary>
        public static string PARS_ISSAVE = "EgyFoJovControlIsSave";
        public static string PARS_TEMPC = "EgyFoJovFht";
        /// <summary>
        /// Each value stands for a JoinType code used in switches, SQL filters and the last digit
        /// of JovedelemID: Megall is "1", Megsz is "2", Kerel is "3" and Felul is "4".
        /// </summary>
        public enum ControlType { Megall, Megsz, Kerel, Felul }

        /// <summary>
        /// Kept in Session under a fixed key rather than in a field, so it survives postbacks and
        /// is the same for every instance of this control in the session. Reads give "" when unset.
        /// getPrintText matches rows against it to find the applicant.
        /// </summary>
        private string kerelmezoID
        {
            get { return (Session["EgyFoJovKerelmezoID"] as string) ?? ""; }
            set { Session["EgyFoJovKerelmezoID"] = value; }
        }
        /// <summary>
        /// Address line of the applicant, read from SzeUgyfelCim (address type 1) by initPage and
        /// again by getPrintText, then placed into the print header.
        /// </summary>
        private string Ugyfel_Cim
        {
            get { return (Session["EgyFoJovUgyfelCim"] as string) ?? ""; }
            set { Session["EgyFoJovUgyfelCim"] = value; }
        }
        /// <summary>
        /// Session-backed EllformaID; reads give 0 when unset. initPage sets it, and
        /// ReturnEgyFoJovClick reads it to load the same settings row again after the postback.
        /// </summary>
        private int EllformaIDD
        {
            get { object o = Session["EgyFoJovEllformaIDD"]; return o == null ? 0 : (int)o; }
            set { Session["EgyFoJovEllformaIDD"] = value; }
        }
        /// <summary>
        /// Not persisted across requests, so the host must set TypeJov before load runs; TempID,
        /// the dsHaztartas parameters and every JoinType mapping depend on it.
        /// </summary>
        private ControlType typeJov;
        /// <summary>
        /// Joins the TempControl's ID with the enum name, for example the ID followed by "Felul".
        /// Several instances of this control with different types therefore keep separate session
        /// tables.
        /// </summary>
        private string TempID
        {
            get
            {
                return TempControlHaztartas.ID + typeJov.ToString();
            }
        }

        /// <summary>
        /// Visszatéríti a TempControlHaztartas nevű TempControlt
        /// </summary>
        /// <remarks>
        /// Publikusan elérhető tulajdonságként a(z) "GetTempControl"
        /// </remarks>
        /// <value>
        /// A(z) "TempControlHaztartas" nevű TempControl
        /// </value>
        public TempControl GetTempControl
        {
            get { return TempControlHaztartas; }
        }

        /// <summary>
        /// Reads the hidden TextBoxDBFamily field, which initPage fills and load restores from
        /// ViewState. "1" selects the family tables (SzeCsalad, SzeCsaladTag, CsaladID); any other
        /// value selects the household tables (SzeHaztartas, SzeTag, HaztartasID).
        /// </summary>
        private bool IsFamily
        {
            get
            {
                return TextBoxDBFamily.Text.Equals("1");
            }
        }

        /// <summary>
        /// Applied to InputTextSimpleTagszam.Visible each time the instance resetControl runs.
        /// </summary>
        private bool visibleTagSzam = false;

        /// <summary>
        /// Megadja, hogy lathato -e a TAgszam mezo
        /// </summary>
        public bool VisibleTagSzam { get { return visibleTagSzam; } set { visibleTagSzam = value; } }

        /// <summary>
        /// A(z) "TypeJov" property megadja, hogy melyik EgyFoJovControl tipus
        /// 
        /// Ehhez az enumerator való:
        /// Megall
        /// Megsz
        /// Kerel
        /// Felul
        /// </summary>
        public ControlType TypeJov
        {
            get
            {
                return typeJov;
            }
            set { typeJov = value; }
        }

        /// <summary>
        /// Visszatéríti a "InputTextSimpleEgyFoJov" nevű InputTextSimple-t
        /// </summary>
        /// <value>
        /// A "InputTextSimpleEgyFoJov" nevű InputTextSimple
        /// </value>
        public InputTextSimple pubInputTextSimpleEgyFoJov
        {
            get { return this.InputTextSimpleEgyFoJov; }
        }

        /// <summary>
        /// Visszatéríti a "ImageButtonShowEgyFoJov" nevű ImageButton-t
        /// </summary>
        /// <value>
        /// A "ImageButtonShowEgyFoJov" nevű ImageButton
        /// </value>
        public ImageButton ButtonShowEgyFoJov
        {
            get { return this.ImageButtonShowEgyFoJov; }
        }

        /// <summary>
        /// Visszatéríti a "ImageButtonSaveEgyFoJov" nevű ImageButton-t
        /// </summary>
        /// <value>
        /// A "ImageButtonSaveEgyFoJov" nevű ImageButton
        /// </value>
        public ImageButton ButtonSaveEgyFoJov
        {
            get { return this.ImageButtonSaveEgyFoJov; }
        }

        /// <summary>
        /// Bekapcsolja az InputWithButtonEgyFoJov szamolas gombját, ha true.
        /// 
        /// Kikapcsolja, ha false.
        /// </summary>
        public bool SzamolVisible
        {
            get
            {
                return this.ImageButtonShowEgyFoJov.Visible;
            }
            set
            {
                this.ImageButtonShowEgyFoJov.Visible = value;
            }
        }

        /// <summary>
        /// Visszatéríti a "InputTextSimpleEgyFoJov" nevű TextBoxDB-jét
        /// </summary>
        /// <value>
        /// A "InputTextSimpleEgyFoJov" nevű TextBoxDB
        /// </value>
        public TextBoxDB GetTextBoxDB
        {
            get { return this.InputTextSimpleEgyFoJov.GetTextBoxDB; }
        }

        /// <summary>
        /// Megadja, hogy milyen munkalap tipushoz talalhato kotelezoseg kapcsol a kontroll
        /// </summary>
        public int Kotelezo
        {
            get { return this.InputTextSimpleEgyFoJov.Kotelezo; }
            set { this.InputTextSimpleEgyFoJov.Kotelezo = value; }
        }

        /// <summary>
        /// Visszatéríti a "InputTextSimpleEgyFoJov" nevű InputTextSimple "Field" nevű propertyjét
        /// </summary>
        public string Field
        {
            get
            {
                return InputTextSimpleEgyFoJov.Field;
            }
            set
            {
                InputTextSimpleEgyFoJov.Field = value;
            }
        }

        /// <summary>
        /// Visszatéríti a "InputTextSimpleEgyFoJov"  nevű InputTextSimple "Label" nevű propertyjét
        /// </summary>
        public string Label
        {
            get
            {
                return InputTextSimpleEgyFoJov.Label;
            }
            set
            {
                // The chained assignment gives the grid caption the same text as the field label.
                InputTextSimpleEgyFoJov.Label = InputTextSimpleEgyFoJov.TempGridCaption = value;
            }
        }

        ///<summary>
        /// Ha true, lehetővé teszi az InputWithButtonEgyFoJov gombjának lenyomását, ha false letiltja.
        /// </summary>
        public bool ButtonEnabled
        {
            get
            {
                return this.ImageButtonShowEgyFoJov.Enabled;
            }
            set
            {
                this.ImageButtonShowEgyFoJov.Enabled = value;
            }
        }


        public string TextTagszam
        {
            get { return InputTextSimpleTagszam.Text; }
            set { InputTextSimpleTagszam.Text = value; }
        }

        public bool TextEnabled
        {
            get { return this.InputTextSimpleTagszam.Enabled; }
            set { this.InputTextSimpleTagszam.Enabled = value; }
        }

        /// <summary>
        /// Reads and writes the same ImageButtonShowEgyFoJov.Visible flag as SzamolVisible.
        /// </summary>
        public bool ButtonVisible
        {
            get
            {
                return ImageButtonShowEgyFoJov.Visible;
            }
            set
            {
                ImageButtonShowEgyFoJov.Visible = value;
            }
        }

        /// <summary>
        /// Az InputTextSimpleEgyFoJov rácsban való láthatóságát állítja
        /// </summary>
        public bool GridVisible
        {
            get { return GetTextBoxDB.GridVisible; }
            set { GetTextBoxDB.GridVisible = value; }
        }

        /// <summary>
        /// visszaadja a DropDownRokoniAgID dropdownlist-et
        /// </summary>
        public InputDropDown DropDownRokoniAgID
        {
            get { return InputDropDownRokoniAgID; }
        }

        public InputTextSimple GetInputTextSimpleTagszam()
        {
            return InputTextSimpleTagszam;
        }

        /// <summary>
        /// Stays false unless the IsLog setter receives true and the organisation-level check also
        /// returns true.
        /// </summary>
        private bool isLog = false;

        /// <summary>
        /// Megnézi, hogy log vagy minta változat
        /// </summary>
        public bool IsLog
        {
            get { return isLog; }
            // Both operands must be true. Setting true while Szervezetek reports no log mode still
            // stores false, so callers should read IsLog back rather than assume their value was
            // kept.
            set { isLog = value && new kozszolgalati.pages.reg.Szervezetek(null).IsLog(); }
        }
        /// <summary>
        /// Log handling in setTempTable, load and initPage runs only when isLog is true and this
        /// caption is non-null.
        /// </summary>
        private string tempRowCaption = null;

        public string TempRowCaption
        {
            get { return tempRowCaption; }
            set { tempRowCaption = value; }
        }

        /// <summary>
        /// Visszaadja a temp táblát
        /// </summary>
        /// <remarks>
        /// - Felülírja a korábbi temptáblát és feltölti aktuális az ügyfélre vonatkozó adatokkal
        /// </remarks>
        /// <param name="mc">Maszterkontroll placeholder</param>
        /// <param name="master">Az ablak, amelyen belül van a kontroll</param>
        /// <param name="selectedID">A Kontroll Id-ja</param>
        /// <returns>Igaz, ha sikerült. Hamis, ha a mentés miatt a betöltés nem indulhatott el.</returns>
        public bool setTempTable(MasterControl mc, kozszolgalati.pages.Szoc.WinIKSZ master, string selectedID)
        {
            // Nothing is prepared and false is returned unless Session[PARS_ISSAVE] was set by
            // ReturnEgyFoJovClick, ElozJovMasolClick or loadTheLast. A cancelled popup therefore
            // never reaches the MasterControl.
            if (Session[PARS_ISSAVE] != null)
            {
                // Points the TempControl at this type's session table before its data is read or
                // replaced below.
                TempControlHaztartas.SessionDataTableName = TempID;

                string temp_elotag = null;
                DataTable dtLOG = null;
                // The Kerel type keeps the TempControl's own rows, only narrowed to saved ones,
                // with prefix "K". Every other type rebuilds its rows from the module's session
                // store table, with prefix "F".
                if (typeJov.Equals(ControlType.Kerel))
                {
                    setNarrowCondition();
                    temp_elotag = "K";
                }
                else
                {
                    temp_elotag = "F";
                    if (isLog)
                    {
                        // In log mode the old values are taken from the store. Their key column is
                        // named JovedelemID and they are linked to selectedID through the
                        // TempControl foreign-key property.
                        dtLOG = ServerVariables.Store.GetLogOldEllatasParams(Page, "SzeUgyfelJov", WebIKSZ.getModulIDStat().ToString());
                        if (dtLOG != null)
                        {
                            dtLOG.ExtendedProperties["ID"] = "JovedelemID";
                            dtLOG.ExtendedProperties[TempControl.PROPERTY_FKID] = selectedID;
                        }
                    }
                    DataTable temptmp = ServerVariables.Store.getEllatasUgyfJov<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
                    // Each non-deleted row loses its KerelemID, so these rows are handed on with
                    // FelvetelID as their only key (see the TempOperation below).
                    foreach (DataRow item in temptmp.Rows)
                    {
                        if (item.RowState.Equals(DataRowState.Deleted)) { continue; }
                        item["KerelemID"] = System.DBNull.Value;
                        if (dtLOG != null && isLog && temptmp.Columns.Contains(TempControl.FieldLogOldPrimaryKeyID))
                        {
                            var rows = dtLOG.AsEnumerable().Where(delegate (DataRow dritem)
                            {
                                // A log row matches when JovedelemID / 100000 equals the row's old
                                // primary key and JovedelemID % 10 equals its JoinType. For
                                // example, 123400004 (UgyfelID 1234, no JoinDate, type 4) gives
                                // 1234 and 4.
                                return item[TempControl.FieldLogOldPrimaryKeyID] != System.DBNull.Value && (Convert.ToInt32(dritem["JovedelemID"].ToString()) / 100000).ToString().Equals(item[TempControl.FieldLogOldPrimaryKeyID].ToString()) && (Convert.ToInt32(dritem["JovedelemID"].ToString()) % 10).ToString().Equals(item["JoinType"].ToString());
                            });
                            if (rows != null && rows.Count() > 0)
                            {
                                // The first matching log row's full JovedelemID replaces the
                                // stored old key, so the log can pair the old and new rows.
                                item[TempControl.FieldLogOldPrimaryKeyID] = rows.First()["JovedelemID"];
                            }
                        }
                    }
                    // The rebuilt table is set on the TempControl and written back to the store,
                    // so the next reader sees the cleared KerelemID values.
                    TempControlHaztartas.setDataTable(temptmp);

                    ServerVariables.Store.storeEllatasUgyfJov<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString(), temptmp);
                }

                // Re-checks the session flag together with the table. The TempControl built here
                // only shares the session table name and ID with TempControlHaztartas.
                if (TempControlHaztartas.getDataTable() != null && Session[PARS_ISSAVE] != null)
                {
                    TempControl tmp = new TempControl
                    {
                        ID = TempControlHaztartas.SessionDataTableName,
                        SessionDataTableName = TempControlHaztartas.SessionDataTableName
                    };

                    // Old values come from dtLOG when it was loaded above, otherwise from
                    // TempControlHaztartas.GetOldLog(). New values are recorded only for non-Kerel
                    // types.
                    if (isLog && tempRowCaption != null)
                    {
                        tmp.IsLog = isLog;
                        tmp.TempRowCaption = tempRowCaption;
                        tmp.SetOldLog(Page, dtLOG == null ? TempControlHaztartas.GetOldLog() : dtLOG);
                        if (!typeJov.Equals(ControlType.Kerel))
                        {
                            tmp.SetNewLog(Page, TempControlHaztartas.getDataTable());
                        }
                    }

                    // Registers the save under the session table name. The key column is KerelemID
                    // for Kerel and FelvetelID otherwise, and MultiElotag carries the "K" or "F"
                    // prefix chosen above.
                    mc.putListTempTable(
                        new TempOperation(TempControlHaztartas.SessionDataTableName,
                        tmp, dsHaztartas, "SzeUgyfelJov",
                        typeJov.Equals(ControlType.Kerel) ? "KerelemID" : "FelvetelID",
                        "ID", master, false, selectedID)
                    { MultiElotag = temp_elotag }
                    );
                }
                // True means the session flag was present, even when no table existed and nothing
                // was registered.
                return true;
            }
            return false;
        }

        public void SetPostID(MasterControl mc, string PostID, string ForeignKey)
        {
            // Looks up the TempOperation that setTempTable registered under the same session table
            // name, so it must run after setTempTable in the save sequence and under the same
            // guards.
            if (TempControlHaztartas.getDataTable() != null && Session[PARS_ISSAVE] != null)
            {
                TempOperation tmp = mc.getItemTempTable(TempControlHaztartas.SessionDataTableName);
                tmp.setPostID(PostID);
                tmp.setForeign_key(ForeignKey);
            }
        }


        private void setNarrowCondition()
        {
            // The code follows the ControlType mapping. The only shown caller is the Kerel branch
            // of setTempTable, so the condition there is "3".
            string condition = null;
            switch (typeJov)
            {
                case ControlType.Megall:
                    condition = "1";
                    break;
                case ControlType.Megsz:
                    condition = "2";
                    break;
                case ControlType.Kerel:
                    condition = "3";
                    break;
                case ControlType.Felul:
                    condition = "4";
                    break;
            }
            DataTable tmp = TempControlHaztartas.getDataTable();

            if (tmp != null)
            {
                // Rows with IsSave=0 are dropped first, leaving only members whose income row
                // exists.
                deletePlusRows(tmp);

                // The stored text ends in "AND", so whatever reads the CONDITION property must
                // append a further predicate after it.
                tmp.ExtendedProperties["CONDITION"] = string.Format("JoinType='{0}' AND", condition);

            }
            // Runs even when the table is null, setting the TempControl's table to null again.
            TempControlHaztartas.setDataTable(tmp);
        }

        private void EgyFoJovControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the popup open after the grid postback (when the extender is enabled) and
            // resets the edit fields for the selected row.
            if (ModalPopupExtenderEgyFoJov.Enabled)
            {
                ModalPopupExtenderEgyFoJov.Show();
            }
            startState();
        }

        private void EgyFoJovControlNewClick(object sender, ImageClickEventArgs e)
        {
            // A new row starts with Figyel checked, so startState enables all income inputs.
            GraphicalCheckBoxFigyel.Checked = true;
            startState();
        }

        private void startState()
        {
            // Writes the JoinType code into a hidden field and JoinPlace into a visible field.
            // Kerel gets an empty place text.
            switch (typeJov)
            {
                case ControlType.Megall:
                    TextBoxDBJoinType.Text = "1";
                    TextBoxDBJoinPlace.Text = "megállapításkor";
                    break;
                case ControlType.Megsz:
                    TextBoxDBJoinType.Text = "2";
                    TextBoxDBJoinPlace.Text = "megszüntetéskor";
                    break;
                case ControlType.Kerel:
                    TextBoxDBJoinType.Text = "3";
                    TextBoxDBJoinPlace.Text = "";
                    break;
                case ControlType.Felul:
                    TextBoxDBJoinType.Text = "4";
                    TextBoxDBJoinPlace.Text = "felülvizsgálatkor";
                    break;
            }
            GraphicalCheckBoxIsFamily.Checked = IsFamily;
            // The popup save button follows the TempControl's add button visibility, so saving is
            // blocked while the TempControl is in a state where adding is hidden.
            lblTajHiba.Text = string.Empty; setEgyFoJovButtonEnable(TempControlHaztartas.ButtonAdd.Visible);
            // All six income parts and the total field are enabled or disabled together by the
            // Figyel checkbox.
            this.InputTextSimpleIncomeWage.Enabled =
                this.InputTextSimpleIncomeBusiness.Enabled =
                this.InputTextSimpleIncomeSick.Enabled =
                this.InputTextSimpleIncomeRetired.Enabled =
                this.InputTextSimpleIncomeAutonomy.Enabled =
                this.InputTextSimpleIncomeOther.Enabled =
                this.InputTextSimpleJovedelem.Enabled = GraphicalCheckBoxFigyel.Checked;
        }

        protected void ShowEgyFoJovClick(object sender, ImageClickEventArgs e)
        {
            ModalPopupExtenderEgyFoJov.Show();
        }

        protected void CancelEgyFoJovClick(object sender, ImageClickEventArgs e)
        {
            // Clearing the flag makes setTempTable and SetPostID skip this control, so edits made
            // in the popup are not saved.
            Session[PARS_ISSAVE] = null;

            ModalPopupExtenderEgyFoJov.Hide();
        }

        private void ImageButtonTajSzamJavit_Click(object sender, ImageClickEventArgs e)
        {
            string retStr = string.Empty;
            // tajEllString returns null or "" for an acceptable TAJ number and an error text
            // otherwise; the error text is shown in lblTajHiba.
            retStr = Fuggvenyek.StringFunctions.EllenorzoFuggvenyek.tajEllString(InputTextSimpleTAJSZAM.Text);

            if (retStr == null || retStr == string.Empty)
            {
                SqlParameter[] sPar = new SqlParameter[2];
                sPar[0] = new SqlParameter("@TAJSzam", SqlDbType.VarChar, -1);
                sPar[1] = new SqlParameter("@UgyfelID", SqlDbType.Int);
                sPar[0].Value = InputTextSimpleTAJSZAM.Text;
                sPar[1].Value = InputPairsButtonUgyfelNev.TextId;
                // Writes straight to SzeUgyfel for the selected client, at once and outside the
                // TempControl save flow.
                Fuggvenyek.DBFuncs.execSql("UPDATE SzeUgyfel SET TAJSzam = @TAJSzam WHERE UgyfelID = @UgyfelID", sPar);
                lblTajHiba.Text = "A TAJ szám módosítása sikeres";
            }
            else
            {
                lblTajHiba.Text = retStr;
            }

        }

        private void ButtonsPlusClick(object sender, ImageClickEventArgs e)
        {
            // Re-shows the popup after the postback when the extender is enabled, then refreshes
            // the save button state. ButtonAdd, ButtonDelete, ButtonCancel and the client picker
            // buttons share this handler.
            if (this.ModalPopupExtenderEgyFoJov.Enabled)
            {
                this.ModalPopupExtenderEgyFoJov.Show();
            }
            setEgyFoJovButtonEnable(this.TempControlHaztartas.ButtonAdd.Visible);
        }

        private void ButtonDeleteClick(object sender, ImageClickEventArgs e)
        {
            // After a delete, non-Kerel types copy the remaining rows into the session store,
            // replacing the stored rows of this JoinType for the current JoinDate.
            if (!typeJov.Equals(ControlType.Kerel))
            {
                string JoinType = "";

                switch (typeJov)
                {
                    case ControlType.Megall:
                        JoinType = "1";
                        break;
                    case ControlType.Megsz:
                        JoinType = "2";
                        break;
                    case ControlType.Felul:
                        JoinType = "4";
                        break;
                }

                this.updateUgyfelParAndJov(JoinType, TextBoxDBJoinDate.Text);
            }
        }

        private void SaveEgyFoJovClick(object sender, ImageClickEventArgs e)
        {
            InputTextSimple[] incomeFields = new InputTextSimple[]
            {
                InputTextSimpleIncomeWage,
                InputTextSimpleIncomeBusiness,
                InputTextSimpleIncomeSick,
                InputTextSimpleIncomeRetired,
                InputTextSimpleIncomeAutonomy,
                InputTextSimpleIncomeOther
            };

            int incomeSum = 0;
            // Blank parts are written back as "0" before parsing. For example, wage 120000,
            // business blank and other 30000 give a total of 150000. Non-integer text makes
            // int.Parse throw.
            foreach (InputTextSimple incomeField in incomeFields)
            {
                if (string.IsNullOrWhiteSpace(incomeField.Text))
                {
                    incomeField.Text = "0";
                }
                incomeSum += int.Parse(incomeField.Text);
            }
            // The total is set before tempSave so the saved row carries it in Income.
            InputTextSimpleJovedelem.Text = incomeSum.ToString();

            TempControlHaztartas.tempSave();

            // Non-Kerel types then mirror the TempControl table into the session store for this
            // JoinType.
            if (!typeJov.Equals(ControlType.Kerel))
            {
                string JoinType = "";

                switch (typeJov)
                {
                    case ControlType.Megall:
                        JoinType = "1";
                        break;
                    case ControlType.Megsz:
                        JoinType = "2";
                        break;
                    case ControlType.Felul:
                        JoinType = "4";
                        break;
                }

                this.updateUgyfelParAndJov(JoinType, TextBoxDBJoinDate.Text);
            }
            ButtonsPlusClick(sender, e);
        }

        private void ButtonOkClick(object sender, ImageClickEventArgs e)
        {
            bool van = false;
            // A duplicate client resets the picker and shows an error. Otherwise the TAJ number
            // and birth date (style 102, dotted year-month-day) of the chosen client are copied
            // into the edit fields.
            if (containsPerson(this.TempControlHaztartas, this.InputPairsButtonUgyfelNev.TextId, "JovedelemID"))
            {
                this.InputPairsButtonUgyfelNev.GetPairs.resetData();
                LabelError.Text = "Az adott ügyfél már szerepel a táblázatban!!";
                van = true;
            }
            if (!van)
            {
                if (InputPairsButtonUgyfelNev.TextId.Length > 0)
                {
                    // Runs only when a client ID was picked; int.Parse limits the value to an
                    // integer.
                    string sql = string.Format("SELECT TAJSzam,convert(VARCHAR(10),SzulIdo,102) AS SzulIdo FROM SzeUgyfel WHERE UgyfelID={0}", int.Parse(InputPairsButtonUgyfelNev.TextId));
                    DataRow dr = Fuggvenyek.DBFuncs.getValueFromSql<DataRow>(sql);
                    InputTextSimpleTAJSZAM.Text = dr["TAJSzam"].ToString();
                    TextBoxDBSzulIdo.Text = dr["SzulIdo"].ToString();
                }
            }
            ButtonsPlusClick(sender, e);
        }

        public static bool containsPerson(TempControl tempC, string UgyfelID, string PrimaryID)
        {

            DataTable dt = tempC.getDataTable();
            // Counts non-deleted rows with the same UgyfelID, except the row currently selected in
            // the TempControl. With no selection "-999" is compared instead, so every matching row
            // counts unless its key is itself -999.
            var rows = dt.AsEnumerable().Where(items => items.RowState != DataRowState.Deleted && items["UgyfelID"].ToString().Equals(UgyfelID) && !items[PrimaryID].ToString().Equals(tempC.getSelectedValue() ?? "-999"));

            if (rows != null && rows.Count() > 0)
            {
                return true;
            }
            return false;
        }

        private void deletePlusRows(DataTable dt)
        {
            // DataRow.Delete on a row added since the last AcceptChanges removes it outright;
            // other rows stay marked as Deleted until the changes are applied.
            DataRow[] tartalm = dt.Select("IsSave=0");
            if (tartalm.Length != 0)
            {
                foreach (DataRow dr in tartalm)
                {
                    dr.Delete();
                }
            }
        }

        private bool IsFamilyFromDB()
        {
            // True only for two module and database-type pairs: module 13 with type 0, and module
            // 17 with type 1.
            if (kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat() == 13 && kozszolgalati.pages.Szoc.WinIKSZ.getDBTipusStatic() == 0)
                return true;
            if (kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat() == 17 && kozszolgalati.pages.Szoc.WinIKSZ.getDBTipusStatic() == 1)
                return true;

            return false;
        }

        public void setEgyFoJovButtonEnable(bool par)
        {
            // The icon follows the Enabled state: a coloured OK image when enabled, a colourless
            // one when not.
            this.ImageButtonSaveEgyFoJov.Enabled = par;
            if (ImageButtonSaveEgyFoJov.Enabled)
            {
                ImageButtonSaveEgyFoJov.ImageUrl = "~/images_elemek/LORMETEC_POPUP_OK_28_28.png";
            }
            else
            {
                ImageButtonSaveEgyFoJov.ImageUrl = "~/images_elemek/LORMETEC_POPUP_OK_COLORLESS_28_28.png";
            }
        }

        public string getPrintText()
        {
            // Returns "" when the TempControl has no table. Otherwise it builds the print HTML and
            // also stores its parts in Session[MasterControl.SESSION_PRINTPAGE].
            DataTable tmp = TempControlHaztartas.getDataTable();
            if (tmp != null)
            {
                string ugyfelNev = "";
            	string taj = "";
                string size = "11px";
                string size2 = "13px";

                foreach (DataRow item in tmp.Rows)
                {
                    // Deleted rows are skipped because reading their columns would throw. The
                    // first row whose UgyfelID equals kerelmezoID supplies the name and TAJ
                    // number.
                    if (item.RowState.Equals(DataRowState.Deleted) ? false : kerelmezoID.Equals(item["UgyfelID"].ToString()))
                    {
                        ugyfelNev = item["UgyfelNev"].ToString();
                        taj = item["TAJSZAM"].ToString();
                        break;
                    }
                }

				
				// The {0} placeholder receives a CSS position rule; positionTop fills it with
				// fixed positioning.
				string pageHeader = "<div style='{0} top:5mm; font-size:10px;letter-spacing:normal;line-height:normal; width: 180mm'><table width='100%'><tr><td align='left' style='width:90mm'><span style='font-size:"+ size +"'>Kibocsátó:&nbsp; "+ Fuggvenyek.StringFunctions.ReportFunctions.getReportKibocsato(Page) +"</span></td><td align='right' style='width:90mm'><span style='font-size:"+ size +"'>Dátum:&nbsp; " + String.Format("{0:yyyy.MM.dd}", System.DateTime.Now) + "</span></td></tr></table></br></br></br></div>";

                string footer = "<div style='{0} bottom: 0mm; letter-spacing:normal; line-height:normal; width: 180mm; height: 25mm;'><hr><table tyle=' {1} bottom:0mm; padding-right: 5mm; font-size: 12px; width: 180mm;' cellpadding='0'><tr ><td align='left' style='width:90mm'><span style='font-size:"+ size2 +"'>" + Fuggvenyek.StringFunctions.ReportFunctions.getReportCompany() + "</span></td><td align='right' style='width:200mm'><span style='font-size:"+ size2 +"'>Modul: " + getPrintModulText() + "</span></td></tr><tr><td align='left' style='width:90mm'><span style='font-size:"+ size +"'>Cím: " + Fuggvenyek.StringFunctions.ReportFunctions.getReportArticle() + "</span></td><td align='right' style='width:90mm'><span style='font-size:"+ size +"'>Cím: " + Fuggvenyek.StringFunctions.ReportFunctions.getReportWeb() + "</span></td></tr><tr><td align='left' style='width:90mm'><span style='font-size:"+ size +"'>Telefon: " + Fuggvenyek.StringFunctions.ReportFunctions.getReportTelefon() + "</td><td align='right' style='width:90mm'><span style='font-size:"+ size +"'>E-mail: " + Fuggvenyek.StringFunctions.ReportFunctions.getReportEmail() + "</span></td></tr><tr><td align='left' style='width:90mm'><span style='font-size:"+ size +"'>Fax: " + Fuggvenyek.StringFunctions.ReportFunctions.getReportFax() + "</span></td><td align='right' style='width:90mm'></td></tr></table></div>";

                // Placeholders {0}, {1} and {2} take the applicant's name, TAJ number and
                // Ugyfel_Cim.
                string tableHeader = "<div style='top:5mm; width: 180mm;' align='center'><br><h3>Egy főre eső jövedelem</h3></div><div style='top:0mm; line-height: 150%;'><span style='font-size:18px; ' ><b>Kérelmező neve:</b>&nbsp;{0},&nbsp;&nbsp;&nbsp;&nbsp;<b>TAJ száma:</b>&nbsp;{1}<br><b>Címe:</b>&nbsp;{2}</span></div>";

				string summarytable = "<table style='position:relative; top: 13mm; width: 150mm' cellpadding='0'><tr><td style='width:105mm;height:24px;'>Egy főre eső jövedelem:</td><td align='right' style='width:55mm'>{0}</td><td style='width:15mm' align='left'>&nbspFt</td></tr><tr><td style='width:105mm;height:24px;'>Jövedelem összeg:</td><td align='right' style='width:55mm'>{1}</td><td style='width:15mm' align='left'>&nbspFt</td></tr><table>";

                string pagenumberdiv = "<div style='position: relative; font-size: 12px; float: left; left: 180mm;'>Oldal:&nbsp;{0}</div>";

				string nextPage = "<div style='position: relative;  page-break-after: always; '></div> <div style='clear: right;'></div>";
                int counter = 0;
                int pagenumber = 1;
                string positionTop = "position: fixed;";
                int pagecountrow = 1;
                StringBuilder tableSQL = new StringBuilder("");
                tableSQL.Append(String.Format(pageHeader, positionTop));
                tableSQL.Append(String.Format(pagenumberdiv, pagenumber.ToString()));
                tableSQL.Append(String.Format(footer, positionTop, positionTop));

                // When no name was found, or the name is a single space, the address is fetched
                // again for kerelmezoID and stored in Ugyfel_Cim before the header is formatted.
                if (ugyfelNev=="" || ugyfelNev==" ")
                {
					foreach (DataRow item in tmp.Rows)
					{
						if (item.RowState.Equals(DataRowState.Deleted) ? false : kerelmezoID.Equals(item["UgyfelID"].ToString()))
						{
							ugyfelNev = item["UgyfelNev"].ToString();
							taj = item["TAJSZAM"].ToString();
							break;
						}
					}
					
					string sql = string.Format("SELECT TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim\r\n                    FROM SzeUgyfel UV \r\n" +
						"                    LEFT OUTER JOIN SzeUgyfelCim LC ON UV.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1\r\n                    LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID\r\n                    LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID\r\n                    LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID\r\n                    WHERE UV.UgyfelID={0}", kerelmezoID);
					Ugyfel_Cim = Fuggvenyek.DBFuncs.getErtekFromSql(sql, null);	
					
					tableHeader = "<div style='top:5mm; width: 180mm;' align='center'><br><h3>Egy főre eső jövedelem</h3></div><div style='top:0mm; line-height: 150%;'><span style='font-size:18px; ' ><b>Kérelmező neve:</b>&nbsp;{0},&nbsp;&nbsp;&nbsp;&nbsp;<b>TAJ száma:</b>&nbsp;{1}<br><b>Címe:</b>&nbsp;{2}</span></div>";
				}

				string tableHeaderOut = String.Format(tableHeader, ugyfelNev, taj, Ugyfel_Cim);

                tableSQL.Append(tableHeaderOut);
                // Only non-deleted rows flagged IsSave count, both in the per-capita figure and in
                // the member tables below.
                var rows = tmp.AsEnumerable().Where(item => item.RowState != DataRowState.Deleted && Convert.ToBoolean(item["IsSave"]));

                string sIncome = "0";
                string sClass = "0";

                if (rows != null && rows.Count() != 0)
                {
                    // Per-capita income is Sum(Income) divided by the number of saved rows,
                    // rounded. For example, 150000, 90000 and 0 give 240000 / 3 = 80000. Members
                    // with zero income still count in the divisor.
                    object sumobject = rows.CopyToDataTable().Compute("Sum(Income)", "");
                    try
                    {
                        sIncome = sumobject.ToString();
                        sClass = Convert.ToInt32(Math.Round(Convert.ToDouble(sIncome) / rows.Count())).ToString();
                    }
                    catch (System.Exception e)
                    {
                        // Admin users get the error rethrown. For others it is swallowed and the
                        // "0" defaults stay.
                        if (kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(Page))
                        {
                            throw e;
                        }
                    }

                    // Two member tables are placed on each page, so 5 saved rows give
                    // Math.Ceiling(2.5) = 3.
                    pagecountrow =(int)Math.Ceiling((decimal)( rows.Count() / 2M ));
                }
                //-------------Row-------------				
                string summaryRows = String.Format(summarytable, Extensions.SeparateNumber(sClass, "# ### ### ### ##0" ), Extensions.SeparateNumber(sIncome, "# ### ### ### ##0" ));
                // Holds the unformatted page header, the filled header, the summary, each member
                // table and finally the full HTML, in that order, for later use by the print page.
                List<string> temparr = new List<string>();
                temparr.Add(pageHeader);
                temparr.Add(tableHeaderOut);
                temparr.Add(summaryRows);

                string table = "<table style='position: relative; border: 1px solid black; top: 13mm; ' cellpadding='8'><tr><td style='width:55mm; padding:0px;'>Név: {0}</td><td style='width:55mm; padding:0px;'>Születési idő: {1}</td><td style='width:55mm; padding:0px;'>TAJ szám: {2}</td></tr><tr><td colspan='2' style='width:110mm' align='right'>Munkaviszonyból és más foglakoztatási jogviszonyból származó jövedelem:</td><td align='right'>{3}</td></tr><tr><td colspan='2' style='width:110mm' align='right'>Társas és egyéni vállalkozásból, őstermelői, illetve szellemi és más önálló tevékenységből származó jövedelem:</ td > <td align='right'>{4}</td></tr><tr><td colspan='2' style='width:110mm' align='right'>Táppénz, gyermekgondozási támogatások:</td><td align='right'>{5}</td></tr><tr><td colspan='2' style='width:110mm' align='right'>Nyugellátás és egyéb nyugdíjszerű szociális ellátások:</td><td align='right'>{6}</td></tr><tr><td colspan='2' style='width:110mm' align='right'>Önkormányzat, járási hivatal és munkaügyi szervek által folyosított ellátások:</ td > <td align='right'>{7}</td></tr><tr><td colspan='2' style='width:110mm' align='right'>Egyéb jövedelem:</td><td align='right'>{8}</td></tr><tr><td colspan='2' style='width:110mm; border-top: 1pt solid black;' align='right'>Jövedelem összesen:</td><td style='border-top: 1pt solid black;'align='right'>{9}</td></tr></table>";
				foreach (DataRow item in tmp.Rows)
                {
                    if (item.RowState.Equals(DataRowState.Deleted) ? false : Convert.ToBoolean(item["IsSave"]))
                    {
                       counter++;
					   string temptable = string.Format(table,
							item["UgyfelNev"].ToString(),
							item["SzulIdo"].ToString(),
							item["TAJSZAM"].ToString(),
							Extensions.SeparateNumber(item["IncomeWage"].ToString(), "# ### ### ### ##0"),
							Extensions.SeparateNumber(item["IncomeBusiness"].ToString(), "# ### ### ### ##0"),
							Extensions.SeparateNumber(item["IncomeSick"].ToString(), "# ### ### ### ##0"),
							Extensions.SeparateNumber(item["IncomeRetired"].ToString(), "# ### ### ### ##0"),
							Extensions.SeparateNumber(item["IncomeAutonomy"].ToString(), "# ### ### ### ##0"), 
							Extensions.SeparateNumber(item["IncomeOther"].ToString(), "# ### ### ### ##0"), 
							Extensions.SeparateNumber(item["Income"].ToString(), "# ### ### ### ##0"));

                        tableSQL.Append(temptable);
                        temparr.Add(temptable);
						// A page break and a new page number come after every even member, but not
						// after the last one. With 5 members, breaks follow members 2 and 4, and
						// pages 1 to 3 are numbered.
						if ((Math.IEEERemainder(counter,2) == 0) && counter < rows.Count())
                        {
                            tableSQL.Append(nextPage);
                            pagenumber++;
                            tableSQL.Append(String.Format(pagenumberdiv, pagenumber.ToString()));
                        }
                    }


                }

                // The summary appears once at the end of the full HTML and separately as the third
                // list entry.
                tableSQL.Append(summaryRows);
                
                temparr.Add(tableSQL.ToString());
                Session[MasterControl.SESSION_PRINTPAGE] = temparr;
                
                return tableSQL.ToString();

            }
            return "";
        }

        public string getPrintModulText()
        {
            // Returns "" when no module ID is in the session; otherwise the module name from the
            // report functions.
            object pModulID = Session[KSZH_Future.SESSION_MODULID];
            if (pModulID != null)
            {

                return Fuggvenyek.StringFunctions.ReportFunctions.getReportModulName(int.Parse(pModulID.ToString()));
            }
            else return "";
        }

        protected void tempPrintPage(object sender, ImageClickEventArgs e)
        {
            // The control switches to screen view, re-shows the popup, then switches back to print
            // view, so it ends in print view.
            setPrintVisible(false);
            if (ModalPopupExtenderEgyFoJov.Enabled)
            {
                ModalPopupExtenderEgyFoJov.Show();
            }
            setPrintVisible(true);
        }

        protected void tempPrint(object sender, ImageClickEventArgs e)
        {
            setPrintVisible(true);
            if (ModalPopupExtenderEgyFoJov.Enabled)
            {
                ModalPopupExtenderEgyFoJov.Show();
            }
        }

        protected void tempPrintCancel(object sender, ImageClickEventArgs e)
        {
            setPrintVisible(false);
            if (ModalPopupExtenderEgyFoJov.Enabled)
            {
                ModalPopupExtenderEgyFoJov.Show();
            }
        }

        private void setPrintVisible(bool vis)
        {
            // Only the CSS classes change: the "View" variants show the element, and the plain
            // classes are used for the other state.
            screen_text.Attributes["class"] = vis ? "screentextView" : "screentext";
            print_text.Attributes["class"] = vis ? "printtextView" : "printtext";

        }

        public void resetControl(bool newdata, bool fix)
        {
            // Applies the value set through VisibleTagSzam.
            InputTextSimpleTagszam.Visible = visibleTagSzam;
            // The | operator binds tighter than &&, so this reads flag-set AND (stored ID differs
            // from TagID OR fix). With fix true, any set flag is cleared.
            if (this.Session[PARS_ISSAVE] != null && !TextBoxDBTagID.Text.Equals(this.Session[PARS_ISSAVE].ToString()) | fix)
            {
                this.Session[PARS_ISSAVE] = null;
            }
            if (newdata)
            {
                // newdata clears the stored hidden-field values, so the next load returns early
                // until initPage runs again.
                ViewState[PARS_TIPUSID] = null;
            }
            // Drops this type's session table so the next load fetches rows afresh.
            Fuggvenyek.SessionFunctions.clearStaticSessionByID(Page, TempID);

        }

        public static void resetControl(System.Web.UI.Page page)
        {
            // Clears the module's shared income table, its old log values and the saved flag for
            // every instance at once.
            ServerVariables.Store.clearEllatasUgyfJov(page, "", WebIKSZ.getModulIDStat().ToString());

            ServerVariables.Store.ClearLogOldEllatasParams(page, "SzeUgyfelJov", WebIKSZ.getModulIDStat().ToString());
            Fuggvenyek.SessionFunctions.clearStaticSessionByID(page, EgyFoJovControl.PARS_ISSAVE);
        }

        static public string createFamily(SqlConnection con, string TagID, bool IsFamily, string basicRokoniAg = "ID", string SzulIdo = "1900.01.01")
        {
            string sSQLCreateFamily = "";
            if (IsFamily)
            {
                // {1} is inserted as an expression over SzeRokoniAg, so the default "ID" takes the
                // ID of the lowest-ID row. The household text always uses that column. For
                // example, TagID "42" inserts member 42 with the lowest ID and date '{2}'.
                sSQLCreateFamily = @"DECLARE @MainID int; 
                              INSERT INTO SzeCsalad (Megjegyzes) VALUES (null);
                              SET @MainID = @@identity;
                              INSERT INTO SzeCsaladTag (CsaladID,UgyfelID,TagsagKezdete,RokoniAgID)
                              SELECT TOP 1 @MainID,{0},'{2}',{1} FROM SzeRokoniAg ORDER BY ID ASC;
                              SELECT @MainID;";
            }
            else
            {
                sSQLCreateFamily = @"DECLARE @MainID int; 
                              INSERT INTO SzeHaztartas (RogzitoID, Kezdete) VALUES (1,'{2}');
                              SET @MainID = @@identity;
                              INSERT INTO SzeTag (HaztartasID,TagID,Datum,RokoniAgID) 
                              SELECT TOP 1 @MainID,{0},'{2}',ID FROM SzeRokoniAg ORDER BY ID ASC;
                              SELECT @MainID;";
            }

            // The same connection is used for both inserts and the final SELECT, so the new ID
            // read back belongs to this connection's insert.
            DataTable creates = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(sSQLCreateFamily, TagID, basicRokoniAg, SzulIdo));
            if (creates != null && creates.Rows.Count > 0)
            {
                return creates.Rows[0][0].ToString();
            }
            return null;
        }

        [Obsolete]
        protected void Page_Load(object sender, EventArgs e)
        {

            // Hidden instances do no loading and attach no handlers.
            if (!this.Visible)
                return;

            LabelError.Text = "";

            this.load();

            // Attached on every request because ASP.NET event subscriptions are not kept between
            // requests.
            ImageButtonElozo.Click += new ImageClickEventHandler(this.ElozJovMasolClick);
        }

        public void initPage(SqlConnection con, string KerelemID, string FelvetelID, string ugyfelID, string EllformaID, string KerelmezoID, string JoinDate = "", bool popup = true)
        {
            // Returns early when the same client was already accepted, the hidden values exist and
            // the table is loaded, so a repeated call keeps unsaved edits.
            if (Session[PARS_ISSAVE] != null && ugyfelID.Equals(Session[PARS_ISSAVE].ToString()) && ViewState[PARS_TIPUSID] != null && TempControlHaztartas.getDataTable() != null)
            {
                return;
            }

            TempControlHaztartas.SessionDataTableName = TempID;

            string mtype = null;

            EllformaIDD = System.Convert.ToInt32(EllformaID);

            string BeallitaSzamolas = string.Empty;
            string JovSzamolas = string.Empty;
            System.Data.DataRow Beallitasok = Fuggvenyek.DBFuncs.Settings.getEllFormaBeallitasok(EllformaIDD);
            // Both settings are normalised through double.Parse and ToString before SzamolasTip is
            // compared with "3".
            BeallitaSzamolas = double.Parse(Beallitasok["SzamolasTip"].ToString()).ToString();
            JovSzamolas = double.Parse(Beallitasok["JovSzamolas"].ToString()).ToString();


            // Calculation type "3" shows the three ONYM band fields and fills them from
            // ONYMSavokLFT. The last row read wins. Other types hide those fields and widen the
            // panel.
            if (BeallitaSzamolas == "3")
            {
                if (!(con.State == ConnectionState.Open))
                {
                    con.Open();
                }
                string sql = String.Format(" SELECT EgySzemelyesONYMSz, KetSzemelyesONYMSz, TobbSzemelyesONYMSz "
                                         + " FROM ONYMSavokLFT");
                ONYMSzTD.Visible = true;

                DataRowCollection dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sql);
                if (dt != null)
                {
                    foreach (DataRow dr in dt)
                    {
                        if (dr != null)
                        {
                            this.TextBoxEgySzemelyesONYMSz.Text = dr[0].ToString();
                            this.TextBoxKetSzemelyesONYMSz.Text = dr[1].ToString();
                            this.TextBoxTobbSzemelyesONYMSz.Text = dr[2].ToString();
                        }
                    }
                }
            }
            else
            {
                PanelEgyFoJov2.Width = 950;
                ONYMSzTD.Visible = false;
            }


            // The database parameter CsaladvsHaztartas = 1 forces household mode. Otherwise family
            // mode is used unless EllformaID is one of six listed values.
            if (Fuggvenyek.DBFuncs.Settings.GetIntDBParam(con, "CsaladvsHaztartas", 0) == 1) TextBoxDBFamily.Text = "0";
            else TextBoxDBFamily.Text = !(new string[] { "5001", "5002", "2115", "2116", "2200", "2221" }).Contains(EllformaID) ? "1" : "0";
            TextBoxDBJoinDate.Text = JoinDate;
            TextBoxDBTagID.Text = ugyfelID;

            // Without an explicit applicant, the client whose rows are being edited is also used
            // for printing and the address.
            if (KerelmezoID != "") { kerelmezoID = KerelmezoID; } else { kerelmezoID = ugyfelID; };

            String sql2 = string.Format("SELECT TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS Cim\r\n                    FROM SzeUgyfel UV \r\n" +
				            "                    LEFT OUTER JOIN SzeUgyfelCim LC ON UV.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1\r\n                    LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID\r\n                    LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID\r\n                    LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID\r\n                    WHERE UV.UgyfelID={0}", kerelmezoID);
            Ugyfel_Cim = Fuggvenyek.DBFuncs.getErtekFromSql(sql2, null);
    


            // A FelvetelID takes precedence. KerelemID is copied only when there is none, and
            // mtype ends as whichever ID is present, or null.
            TextBoxDBFelvetelID.Text = FelvetelID ?? "";

            if (TextBoxDBFelvetelID.Text.Length == 0)
            {
                TextBoxDBKerelemID.Text = KerelemID ?? "";
            }

            if (TextBoxDBFelvetelID.Text.Length > 0)
            {
                mtype = TextBoxDBFelvetelID.Text;
            }
            else if (TextBoxDBKerelemID.Text.Length > 0)
            {
                mtype = TextBoxDBKerelemID.Text;
            }

            // These values are stored in ViewState so load can restore the hidden fields on later
            // postbacks.
            Hashtable ViewItems = new Hashtable();
            ViewItems.Add("TextBoxDBFamily", TextBoxDBFamily.Text);
            ViewItems.Add("TextBoxDBJoinDate", TextBoxDBJoinDate.Text);
            ViewItems.Add("TextBoxDBTagID", TextBoxDBTagID.Text);
            ViewItems.Add("TextBoxDBKerelemID", TextBoxDBKerelemID.Text);
            ViewItems.Add("TextBoxDBFelvetelID", TextBoxDBFelvetelID.Text);

            string haztartasQuery = "";
            // Looks for an active membership: family rows must have CsaladdalEgyuttEl = 1,
            // household rows must have Aktiv = 1, and both must have no TagsagVege.
            if (IsFamily)
            {
                haztartasQuery = "SELECT TOP 1 CsaladID FROM SzeCsaladTag WHERE UgyfelID={0} AND TagsagVege IS NULL And CsaladdalEgyuttEl = 1";
            }
            else
            {
                haztartasQuery = "SELECT TOP 1 HaztartasID FROM SzeTag WHERE TagID={0} AND TagsagVege IS NULL And Aktiv = 1";
            }

            try
            {
                DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(haztartasQuery, TextBoxDBTagID.Text));
                if (dt != null && dt.Rows.Count > 0)
                {
                    string HaztartasCsaladID = dt.Rows[0][IsFamily ? "CsaladID" : "HaztartasID"].ToString();
                    if (HaztartasCsaladID.Length > 0)
                    {
                        dsHaztartas.SelectParameters["Haztartas"].DefaultValue = HaztartasCsaladID;
                        ViewItems.Add("Haztartas", HaztartasCsaladID);
                        ViewState[PARS_TIPUSID] = ViewItems;
                    }
                }
                else
                {
                    string sqlDateSelect = "SELECT SzulIdo FROM SzeUgyfel WHERE UgyfelID={0}";
                    DataTable dtb;
                    dtb = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(sqlDateSelect, TextBoxDBTagID.Text));

                    // Without a current membership, a new family or household is created, using
                    // the client's birth date in yyyy-MM-dd form as the start date.
                    DateTime Szuldate = DateTime.Parse(dtb.Rows[0][0].ToString());
                    string cSzuldate = Szuldate.ToString("yyyy-MM-dd");

                    string HaztartasCsaladID = createFamily(con, TextBoxDBTagID.Text, IsFamily, "ID", cSzuldate);
                    if (HaztartasCsaladID != null)
                    {
                        ViewItems.Add("Haztartas", HaztartasCsaladID);
                    }


                }
            }
            catch (Exception err)
            {
                // On a failure the popup is hidden. Admins see the exception; others continue, and
                // ViewItems may then have no "Haztartas" entry.
                ModalPopupExtenderEgyFoJov.Hide();
                if (kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(Page))
                {
                    throw err;
                }
            }
            ViewState[PARS_TIPUSID] = ViewItems;
            // fix=true clears any saved flag and drops this type's session table before the tables
            // are rebuilt.
            this.resetControl(false, true);
            
            // These calls read ViewItems["Haztartas"], which is present only when a family or
            // household was found or created above. initTable is skipped for Kerel.
            if (!typeJov.Equals(ControlType.Kerel))
            {
                this.initTable(con, FelvetelID, ViewItems["Haztartas"].ToString());
            }
            this.loadTheLast(con, mtype, ViewItems["Haztartas"].ToString(), KerelemID, JoinDate, ViewItems["Haztartas"].ToString(), ugyfelID);
            this.setEgyFoJovButtonEnable(true);

            this.load();
            if (isLog && tempRowCaption != null)
            {
                // In log mode, rows not yet saved (IsSave false) are removed from the log rows.
                TempControlHaztartas.RemoveLogRows("IsSave", "false");
            }
            if (popup)
            {
                ModalPopupExtenderEgyFoJov.Show();
            }
        }

        [Obsolete("TempControlHaztartas.tempInit-et megszüntetni")]
        private void load()
        {
            Hashtable ViewItems = null;

            // The log settings are pushed into the TempControl before the ViewState check, so they
            // apply even when load returns early.
            if (isLog && tempRowCaption != null)
            {
                TempControlHaztartas.IsLog = isLog;
                TempControlHaztartas.TempRowCaption = tempRowCaption;
            }

            if (ViewState[PARS_TIPUSID] == null)
            {
                return;
            }
            ViewItems = (Hashtable)ViewState[PARS_TIPUSID];

            TextBoxDBFamily.Text = ViewItems["TextBoxDBFamily"].ToString();
            TextBoxDBJoinDate.Text = ViewItems["TextBoxDBJoinDate"].ToString();
            TextBoxDBTagID.Text = ViewItems["TextBoxDBTagID"].ToString();
            TextBoxDBKerelemID.Text = ViewItems["TextBoxDBKerelemID"].ToString();
            TextBoxDBFelvetelID.Text = ViewItems["TextBoxDBFelvetelID"].ToString();

            switch (typeJov)
            {
                case ControlType.Megall:
                    dsHaztartas.SelectParameters["Type"].DefaultValue = "1";
                    break;
                case ControlType.Megsz:
                    dsHaztartas.SelectParameters["Type"].DefaultValue = "2";
                    break;
                case ControlType.Kerel:
                    dsHaztartas.SelectParameters["Type"].DefaultValue = "3";
                    break;
                case ControlType.Felul:
                    dsHaztartas.SelectParameters["Type"].DefaultValue = "4";
                    // Only Felul filters by JoinDate; the other types pass just their JoinType
                    // code.
                    dsHaztartas.SelectParameters["JoinDate"].DefaultValue = TextBoxDBJoinDate.Text;
                    break;
            }

            if (typeJov.Equals(ControlType.Kerel))
            {
                dsHaztartas.SelectParameters["FkID"].DefaultValue = "KerelemID";
                // "-1" stands in for a missing ID, so the data source matches no stored rows.
                dsHaztartas.SelectParameters["ID"].DefaultValue = TextBoxDBKerelemID.Text.Length > 0 ? TextBoxDBKerelemID.Text : "-1";
            }
            else
            {
                dsHaztartas.SelectParameters["FkID"].DefaultValue = "FelvetelID";
                dsHaztartas.SelectParameters["ID"].DefaultValue = TextBoxDBFelvetelID.Text.Length > 0 ? TextBoxDBFelvetelID.Text : "-1";
            }

            // The data source receives the table and column names for family or household
            // membership as parameter values.
            if (IsFamily)
            {
                dsHaztartas.SelectParameters["UgyfelJoins"].DefaultValue = "SzeCsaladTag";
                dsHaztartas.SelectParameters["UgyfelField"].DefaultValue = "UgyfelID";
                dsHaztartas.SelectParameters["FamilyField"].DefaultValue = "CsaladID";
                dsHaztartas.SelectParameters["MemberDate"].DefaultValue = "TagsagKezdete";
            }
            else
            {
                dsHaztartas.SelectParameters["UgyfelJoins"].DefaultValue = "SzeTag";
                dsHaztartas.SelectParameters["UgyfelField"].DefaultValue = "TagID";
                dsHaztartas.SelectParameters["FamilyField"].DefaultValue = "HaztartasID";
                dsHaztartas.SelectParameters["MemberDate"].DefaultValue = "Datum";
            }
            dsHaztartas.SelectParameters["IsFamily"].DefaultValue = IsFamily ? "1" : "0";

            if (ViewItems.Contains("Haztartas"))
            {
                dsHaztartas.SelectParameters["Haztartas"].DefaultValue = ViewItems["Haztartas"].ToString();
            }
            // Runs after every parameter default above is set, so it sees the final values.
            Fuggvenyek.DBFuncs.replaceParInSqlCommand(dsHaztartas);
            TempControlHaztartas.gombokVisible(false);
            string PostBackControlId = Fuggvenyek.Control_Functions.GetPostBackControlId(Parent.Page);

            TempControlHaztartas.initPage(TempControlokHaztartas, null, true, null, null, false);
            TempControlHaztartas.SessionDataTableName = TempID;

            // The rows are reloaded from the database unless the postback came from one of the
            // listed popup buttons, or when the TempControl has no table yet. Postbacks from those
            // buttons keep the edits held in the session.
            if (((!PostBackControlId.Equals("ImageButtonSaveEgyFoJov")) && 
                (!PostBackControlId.Equals("ImageButtonShowEgyFoJov")) && 
                (!PostBackControlId.Equals("ImageButtonBrowse")) && 
                (!PostBackControlId.Equals("ImageButtonOK")) && 
                (!PostBackControlId.Equals("ImageButtonClose")) && 
                (!PostBackControlId.Equals("btnTajSzamJavit"))) 
                || TempControlHaztartas.getDataTable() == null)
            {
                TempControlHaztartas.basicSetVisible();
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                        con.Open();
                    if (typeJov.Equals(ControlType.Kerel))
                    {
                        // Kerel loads by KerelemID, Megall and Megsz by FelvetelID, and Felul
                        // through the plain tempInit.
                        TempControlHaztartas.tempInit2(con, dsHaztartas, "JovedelemID", null, TextBoxDBKerelemID.Text.Length > 0 ? TextBoxDBKerelemID.Text : null, "RokoniAgID", false, true);
                    }
                    else if (typeJov.Equals(ControlType.Megall) || typeJov.Equals(ControlType.Megsz))
                    {
                        TempControlHaztartas.tempInit2(con, dsHaztartas, "JovedelemID", null, TextBoxDBFelvetelID.Text.Length > 0 ? TextBoxDBFelvetelID.Text : null, "RokoniAgID", false, true);
                    }
                    else
                        TempControlHaztartas.tempInit(con, dsHaztartas, "JovedelemID", "RokoniAgID");
                }

            }
            else if (!typeJov.Equals(ControlType.Kerel))
            {
                // On postbacks from the listed buttons, non-Kerel types reload their rows from the
                // session store by JoinType and JoinDate, so edits mirrored by
                // updateUgyfelParAndJov reappear.
                DataTable hozott = SzamolFhtControl.loadUgyfelParAndJov(dsHaztartas.SelectParameters["Type"].DefaultValue, TextBoxDBJoinDate.Text, Page);
                if (hozott != null)
                {
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(ConnectionState.Open))
                            con.Open();
                        if (typeJov.Equals(ControlType.Megall) || typeJov.Equals(ControlType.Megsz))
                        {
                            TempControlHaztartas.tempInit2(con, dsHaztartas, "JovedelemID", null, TextBoxDBFelvetelID.Text.Length > 0 ? TextBoxDBFelvetelID.Text : null, "RokoniAgID", false, false);
                        }
                        else
                            TempControlHaztartas.tempInit(con, dsHaztartas, "JovedelemID", "RokoniAgID");
                    }
                    TempControlHaztartas.setDataTable(hozott, "JovedelemID");
                }
                TempControlHaztartas.GridViewtemp.DataSource = TempControlHaztartas.getDataTable();
                // These postbacks keep the edit panel open.
                if (PostBackControlId.Equals("ImageButtonBrowse") || 
                    PostBackControlId.Equals("ImageButtonOK") || 
                    PostBackControlId.Equals("ImageButtonClose") || 
                    PostBackControlId.Equals("btnTajSzamJavit") || 
                    PostBackControlId.Equals("ImageButtonElozo"))
                {
                    TempControlHaztartas.getAdatPanel().Visible=true;
                }
            }
            else
            {
                TempControlHaztartas.GridViewtemp.DataSource = TempControlHaztartas.getDataTable();
            }
            TempControlHaztartas.refresh();
            // The client picker popup is bound to the name field, and its buttons are routed back
            // to this control's handlers.
            PopupSzeugyfel.myInit(InputPairsButtonUgyfelNev.GetButton, "SzeUgyfel", InputPairsButtonUgyfelNev.GetPairs, "u.Ugyfelid", new Panel[] { TempControlokHaztartas });
            InputPairsButtonUgyfelNev.GetButton.ImageDeleteButton.Click += new ImageClickEventHandler(this.ButtonsPlusClick);
            InputPairsButtonUgyfelNev.GetButton.ImageBrowseButton.Click += new ImageClickEventHandler(this.ButtonsPlusClick);
            PopupSzeugyfel.ButtonOK.Click += new ImageClickEventHandler(this.ButtonOkClick);
            PopupSzeugyfel.ButtonClose.Click += new ImageClickEventHandler(this.ButtonsPlusClick);

            ImageButtonShowEgyFoJov.Click += new ImageClickEventHandler(this.ShowEgyFoJovClick);
            ImageButtonSaveEgyFoJov.Click += new ImageClickEventHandler(this.ReturnEgyFoJovClick);
            ImageButtonCancelEgyFoJov.Click += new ImageClickEventHandler(this.CancelEgyFoJovClick);


            // ButtonAdd runs EgyFoJovControlNewClick and then ButtonsPlusClick, in the order
            // attached.
            TempControlHaztartas.ButtonAdd.Click += new ImageClickEventHandler(EgyFoJovControlNewClick);
            TempControlHaztartas.ButtonAdd.Click += new ImageClickEventHandler(this.ButtonsPlusClick);
            TempControlHaztartas.ButtonDelete.Click += new ImageClickEventHandler(this.ButtonDeleteClick);
            TempControlHaztartas.ButtonDelete.Click += new ImageClickEventHandler(this.ButtonsPlusClick);
            TempControlHaztartas.ButtonCancel.Click += new ImageClickEventHandler(this.ButtonsPlusClick);
            // The TempControl's own save handler is disabled before SaveEgyFoJovClick is attached,
            // so saving a row goes through the income summing.
            TempControlHaztartas.disableSaveHandler();

            TempControlHaztartas.ButtonSave.Click += new ImageClickEventHandler(this.SaveEgyFoJovClick);

            TempControlHaztartas.GridViewtemp.SelectedIndexChanged += EgyFoJovControl_SelectedIndexChanged;

            // Each non-Kerel type gets its own validation group, so several instances on one page
            // validate separately. Kerel keeps its defaults.
            switch (typeJov)
            {
                case ControlType.Felul:
                    this.InputPairsButtonUgyfelNev.ValidationGroup = this.TempControlHaztartas.ValidateGroup = "TempControlHaztartasFelul";
                    break;
                case ControlType.Megall:
                    this.InputPairsButtonUgyfelNev.ValidationGroup = this.TempControlHaztartas.ValidateGroup = "TempControlHaztartasMegall";
                    break;
                case ControlType.Megsz:
                    this.InputPairsButtonUgyfelNev.ValidationGroup = this.TempControlHaztartas.ValidateGroup = "TempControlHaztartasMegsz";
                    break;
            }
        }

        protected void ReturnEgyFoJovClick(object sender, EventArgs e)
        {
            string QueryTAg = "";
            string QueryCsalad = "";
            string QueryCsataglinkID = "";
            string QueryCsatagID = "";

            if (IsFamily)
            {
                QueryTAg = "TagsagKezdete";
                QueryCsalad = "SzeCsaladTag";
                QueryCsataglinkID = "CsaladID";
                QueryCsatagID = "UgyfelID";
            }
            else
            {
                QueryTAg = "Datum";
                QueryCsalad = "SzeTag";
                QueryCsataglinkID = "HaztartasID";
                QueryCsatagID = "TagID";
            }

            // The family or household ID comes from the data source parameter that initPage or
            // load set.
            string Haztartas = dsHaztartas.SelectParameters["Haztartas"].DefaultValue;
            string query = "";
            string sJoinType = "";

            switch (typeJov)
            {
                case ControlType.Megall:
                    sJoinType = "1";
                    break;
                case ControlType.Kerel:
                    sJoinType = "3";
                    break;
                case ControlType.Megsz:
                    sJoinType = "2";
                    break;
                case ControlType.Felul:
                    sJoinType = "4";
                    break;
            }

            if (!typeJov.Equals(ControlType.Kerel))
            {
                this.updateUgyfelParAndJov(sJoinType, TextBoxDBJoinDate.Text);
            }
            // Setting the flag here is what later lets setTempTable pass the rows to the
            // MasterControl.
            Session[PARS_ISSAVE] = TextBoxDBTagID.Text;

            DataTable mynewTable = TempControlHaztartas.getDataTable();
            EnumerableRowCollection<DataRow> rows = mynewTable.AsEnumerable().Where(item => item.RowState != DataRowState.Deleted && Convert.ToBoolean(item["IsSave"]));
            string sClass = "0";

            if (!typeJov.Equals(ControlType.Kerel))
            {
                this.updateUgyfelParAndJov(sJoinType, TextBoxDBJoinDate.Text);
            }

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                if (rows != null && rows.Count() > 0)
                {
                    object sumobject = rows.CopyToDataTable().Compute("Sum(Income)", "");
                    try
                    {
                        // Same average as in the printout: Sum(Income) over saved rows divided by
                        // their count, rounded. For example, 100000 and 50000 give 75000. For
                        // non-admin users an error leaves "0".
                        sClass = Convert.ToInt32(Math.Round(Convert.ToDouble(sumobject.ToString()) / rows.Count())).ToString();
                    }
                    catch (System.Exception err)
                    {
                        if (kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(Page))
                        {
                            throw err;
                        }
                    }

                    List<SqlParameter> queryPars = new List<SqlParameter>();
                    queryPars.Add(new SqlParameter("@Haztartas", Haztartas));
                    int parIndex = 0;
                    // Builds one batch. Rows without RokoniAgID are skipped and do not advance the
                    // index. If the first saved row lacks TagsagKezdete and the second has it, the
                    // batch is an IF NOT EXISTS … INSERT with @UgyfelID0, @SzulIdo0 and
                    // @RokoniAgID0, then an UPDATE with @UgyfelID1 and @RokoniAgID1.
                    foreach (var save in rows)
                    {
                        if (save["RokoniAgID"].ToString().Length > 0)
                        {
                            string ugyfelPar = "@UgyfelID" + parIndex;
                            string rokoniPar = "@RokoniAgID" + parIndex;
                            queryPars.Add(new SqlParameter(ugyfelPar, save["UgyfelID"]));
                            queryPars.Add(new SqlParameter(rokoniPar, save["RokoniAgID"]));
                            if (save["TagsagKezdete"].ToString().Length == 0)
                            {
                                string szulPar = "@SzulIdo" + parIndex;
                                queryPars.Add(new SqlParameter(szulPar, save["SzulIdo"].ToString()));
                                // A member without a membership start is added to the family or
                                // household with the birth date as start, unless a row for it
                                // already exists.
                                query += string.Format(@"
                            IF NOT EXISTS ( SELECT TOP 1 1 FROM {0} AS t WHERE t.{1} = {4} AND {2}={5} ) 
                            INSERT INTO {0} ({1},{2},{3},RokoniAgID) VALUES ({4},{5},{6},{7});", QueryCsalad, QueryCsataglinkID, QueryCsatagID, QueryTAg, "@Haztartas", ugyfelPar, szulPar, rokoniPar);
                            }
                            else
                            {
                                // An existing member only gets its RokoniAgID updated.
                                query += string.Format("UPDATE {0} SET RokoniAgID={5} WHERE {1}={3} AND {2}={4};", QueryCsalad, QueryCsataglinkID, QueryCsatagID, "@Haztartas", ugyfelPar, rokoniPar);
                            }
                            parIndex++;
                        }

                    }
                    try
                    {
                        if (query.Length > 0)
                        {
                            Fuggvenyek.DBFuncs.execSqlcon(con, query, queryPars.ToArray());
                        }
                    }
                    catch (System.Exception err)
                    {
                        if (kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(Page))
                        {
                            throw err;
                        }
                    }
                }

                // The average becomes the control's visible value, and OnSavePlus then runs on the
                // same open connection.
                InputTextSimpleEgyFoJov.Text = sClass;
                if (OnSavePlus != null) { OnSavePlus(con); }
            }

            string BeallitaSzamolas = string.Empty;
            string JovSzamolas = string.Empty;
            System.Data.DataRow Beallitasok = Fuggvenyek.DBFuncs.Settings.getEllFormaBeallitasok(EllformaIDD);
            BeallitaSzamolas = double.Parse(Beallitasok["SzamolasTip"].ToString()).ToString();
            JovSzamolas = double.Parse(Beallitasok["JovSzamolas"].ToString()).ToString();

            // For calculation type "3" the three band values entered in the popup are written to
            // ONYMSavokLFT; any error there is ignored.
            if (BeallitaSzamolas == "3")
            {
                try
                {
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!(con.State == ConnectionState.Open))
                        {
                            con.Open();
                        }

                        // There is no WHERE clause, so every row of ONYMSavokLFT receives the
                        // three values.
                        string sql = " UPDATE ONYMSavokLFT Set EgySzemelyesONYMSz = @EgySzemelyesONYMSz"
                                                                        + ", KetSzemelyesONYMSz = @KetSzemelyesONYMSz"
                                                                        + ", TobbSzemelyesONYMSz = @TobbSzemelyesONYMSz";
                        SqlParameter[] sPar = new SqlParameter[]
                        {
                            new SqlParameter("@EgySzemelyesONYMSz", TextBoxEgySzemelyesONYMSz.Text),
                            new SqlParameter("@KetSzemelyesONYMSz", TextBoxKetSzemelyesONYMSz.Text),
                            new SqlParameter("@TobbSzemelyesONYMSz", TextBoxTobbSzemelyesONYMSz.Text)
                        };
                        Fuggvenyek.DBFuncs.execSqlcon(con, sql, sPar);
                    }
                }
                catch
                {
                }
            }

        }

        private bool loadTheLast(SqlConnection con, string ID, string CsaladID, string KerelemID, string JoinDate, string haztartasID, string ugyfelID)
        {
            string sMainTable = "";
            string sKapcsoTable = "";
            string sKapcsoID = "";
            string mtype = "";
            string sJoinID = "";
            string sTagsagKezd = "";

            
           
            if (IsFamily)
            {
                sMainTable = "SzeCsaladTag";
                sKapcsoTable = "CsaladID";
                sKapcsoID = "UgyfelID";
                sTagsagKezd = "TagsagKezdete";
            }
            else
            {
                sMainTable = "SzeTag";
                sKapcsoTable = "HaztartasID";
                sKapcsoID = "TagID";
                sTagsagKezd = "Datum";
            }

            switch (typeJov)
            {
                case ControlType.Megall:
                    mtype = "1";
                    sJoinID = "FelvetelID";
                    break;
                case ControlType.Megsz:
                    mtype = "2";
                    sJoinID = "FelvetelID";
                    break;
                case ControlType.Kerel:
                    mtype = "3";
                    sJoinID = "KerelemID";
                    break;
                case ControlType.Felul:
                    mtype = "4";
                    sJoinID = "FelvetelID";
                    break;
            }

            // A Kerel instance without an ID has nothing to load and reports success.
            if (typeJov.Equals(ControlType.Kerel) && string.IsNullOrEmpty(ID))
            {
                return true;
            }

            if (!typeJov.Equals(ControlType.Kerel) && (!string.IsNullOrEmpty(ID) || !string.IsNullOrEmpty(KerelemID)))
            {
                DataTable nowTable = TempControlHaztartas.getDataTable();
                {
                    // Only an empty TempControl table is seeded here; existing rows are never
                    // overwritten.
                    if (nowTable == null || nowTable.Rows.Count == 0)
                    {
						DataTable TheLastDATATable = ServerVariables.Store.getEllatasUgyfJov<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());

						bool create = true;
                        DataTable data = null;
                        if (TheLastDATATable != null && TheLastDATATable.Rows.Count > 0)
                        {
                            // Matches stored rows of the same JoinType whose date equals JoinDate.
                            // A row also matches when either date is empty.
                            var rows = TheLastDATATable.AsEnumerable().Where(item =>
                       !item.RowState.Equals(DataRowState.Deleted) && item["JoinType"].ToString().Equals(mtype)
					   
					   && (!(!String.IsNullOrEmpty(JoinDate) && !string.IsNullOrEmpty(item["JoinDate"].ToString())) ||
						  (Extensions.ToDateFormat(item["JoinDate"].ToString(), true, false)).Equals(JoinDate))
                         );

                            // If nothing matches, the candidates are rows of another JoinType or
                            // with an earlier JoinDate, newest date first, then by JoinType. The
                            // whole group sharing the first candidate's type and date is copied.
                            if (rows == null || rows.Count() == 0)
                            {
                                var morerow = TheLastDATATable.AsEnumerable().Where(item => (!item.RowState.Equals(DataRowState.Deleted) && (!mtype.ToString().Equals(item["JoinType"].ToString()) || (!item["JoinDate"].Equals(System.DBNull.Value) && !string.IsNullOrEmpty(JoinDate) && Extensions.ToDate(item["JoinDate"].ToString()) < Extensions.ToDate(JoinDate)))))
                                     .OrderByDescending(item => item["JoinDate"].Equals(System.DBNull.Value) ? "" : Extensions.ToDateFormat(item["JoinDate"].ToString(), true, false))
                                     .ThenBy(item => item["JoinType"].ToString());

                                if (morerow != null && morerow.Count() > 0)
                                {
                                    DataTable copy = morerow.CopyToDataTable();
                                    DataRow r = morerow.ToArray()[0];
                                    string WJoinType = r["JoinType"].ToString();

                                    string WJoinDate = r["JoinDate"].Equals(System.DBNull.Value) ? "" : String.Format("{0}", Extensions.ToDateFormat(r["JoinDate"].ToString(), true, false));
                                    if (WJoinType.Length != 0)
                                    {
                                        var col = TheLastDATATable.AsEnumerable().Where(item =>
                       !item.RowState.Equals(DataRowState.Deleted) && item["JoinType"].ToString().Equals(WJoinType)
                       && (item["JoinDate"].ToString().Equals(WJoinDate) || Extensions.ToDateFormat(item["JoinDate"].ToString(), true, false).Equals(WJoinDate))
                     );
                                        data = col.CopyToDataTable();
                                        create = false;
                                    }
                                }
                            }
                            else
                            {
                                // Rows for this type and date already exist in the store, so
                                // nothing is created or copied.
                                create = false;
                            }
                        }
                        // When the store gave nothing, the rows linked to KerelemID are read from
                        // SzeUgyfelJov, with the member data joined in.
                        if (create && !string.IsNullOrEmpty(KerelemID))
                        {
                            string sqll = String.Format(@"
                    SELECT 
                        ISNULL(T.UgyfelID,J.UgyfelID)%10000*100000+ISNULL(RIGHT(YEAR(JoinDate),2),0)*1000+ISNULL(MONTH(JoinDate),0)*10+JoinType AS JovedelemID
                        ,U.UgyfelNev
                        ,U.TAJSZAM

                        ,T.RokoniAgID
                        ,ISNULL(T.UgyfelID,J.UgyfelID) AS UgyfelID
                        ,R.MEGNEVEZES AS RokoniAg

                        ,J.KerelemID
                        ,J.FelvetelID
                        ,1 AS IsFamily
                        ,J.JoinType
                        ,CAST(ISNULL(J.Income,0) AS int) AS Income
                        ,J.JoinDate
                        ,ISNULL(J.IncomeWage,0) AS IncomeWage
                        ,ISNULL(J.IncomeBusiness,0) AS IncomeBusiness
                        ,ISNULL(J.IncomeSick,0) AS IncomeSick
                        ,ISNULL(J.IncomeRetired,0) AS IncomeRetired
                        ,ISNULL(J.IncomeOther,0) AS IncomeOther
                        ,ISNULL(J.IncomeAutonomy,0) AS IncomeAutonomy
                        ,T.TagsagKezdete
                        , CONVERT(VARCHAR(10),U.SzulIdo,102) AS SzulIdo
                        , CONVERT(BIT,CASE WHEN J.UgyfelID IS NULL THEN 0 ELSE 1 END) AS IsSave
                    FROM SzeUgyfelJov J
                    LEFT OUTER JOIN (SELECT DISTINCT RokoniAgID,{4} UgyfelID,{5} AS TagsagKezdete FROM {3} WHERE {2}={1}) T ON J.UgyfelID=T.UgyfelID

                    LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=ISNULL(T.UgyfelID,J.UgyfelID)
                    LEFT OUTER JOIN SzeRokoniAg AS R ON T.RokoniagID = R.ID
                    WHERE KerelemID={0} AND J.Aktiv = 1 AND TagsagVege >= CONVERT(datetime, GETDATE())
                    ORDER BY RokoniAgID", KerelemID, haztartasID, sKapcsoTable, sMainTable, sKapcsoID, sTagsagKezd);

                            data = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqll, null, null, null, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));
                        }

                        if (data != null)
                        {
                            foreach (DataRow dataRow in data.AsEnumerable())
                            {
                                // The copied rows are moved to this instance's JoinDate and
                                // JoinType.
                                if (!string.IsNullOrEmpty(JoinDate))
                                {
                                    dataRow["JoinDate"] = Extensions.ToDateFormat(JoinDate, true, false);
                                }
                                dataRow["JoinType"] = mtype;
								string datcsere = JoinDate;
                                if (string.IsNullOrEmpty(datcsere))
                                {
                                    datcsere = "1000";
                                }else{datcsere = JoinDate.Replace(".","").Substring(2, 4); }
								// JovedelemID = UgyfelID % 10000 * 100000 + yyMM * 10 + type,
								// where yyMM is taken from the dotted JoinDate at positions 2 to
								// 5. An empty date uses 1000. For example, UgyfelID 51234, no date
								// and type 4 give 123410004.
								dataRow["JovedelemID"] = Convert.ToInt32(dataRow["UgyfelID"]) % 10000 * 100000 + int.Parse(datcsere) * 10 + Convert.ToInt32(mtype);
							}

                            if (nowTable != null && nowTable.Rows.Count > 0)
                            {
                                nowTable.Merge(data);
                            }
                            else
                            {
                                nowTable = data;
                            }

                            if (nowTable != null && nowTable.Rows.Count > 0)
                            {
                                DataSet dataSet = new DataSet();
                                TempControlHaztartas.setDataTable(nowTable, "JovedelemID");
                                // The seeded rows are mirrored into the store for this type and
                                // date before returning.
                                this.updateUgyfelParAndJov(mtype, JoinDate);
                                return true;
                            }
                        }
                    }
                }
            }

            // Non-Kerel instances without an ID stop here once the seeding above did not apply.
            if (!typeJov.Equals(ControlType.Kerel) && string.IsNullOrEmpty(ID))
            {
                return true;
            }

            string queryImport = string.Format(@"SELECT UgyfelID FROM SzeUgyfelJov WHERE {0}={1}", sJoinID, ID);
            DataTable jovcheck = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, queryImport);

            // Returns false when SzeUgyfelJov already has rows for this ID, so nothing is imported
            // twice.
            if (jovcheck != null && jovcheck.Rows.Count > 0)
            {
                return false;

            }
            // Inserts one income row per current member whose latest SzeUgyfelJovedelem amount is
            // positive, using that amount both as Income and as IncomeWage.
            string sqlQuery = String.Format(@"
                    INSERT INTO SzeUgyfelJov (UgyfelID,Income,IncomeWage,JoinType,{4}
                        ,IsFamily,JoinDate)
                    SELECT T.{2},J.Jovedelem AS Income,J.Jovedelem AS IncomeWage,{3},{5}
	                    ,{6},{8}
                    FROM {0} T
                    CROSS APPLY (SELECT TOP 1 Jovedelem FROM SzeUgyfelJovedelem WHERE UgyfelID=T.{2} ORDER BY ErvenyessegKezdete DESC) J
                    WHERE {1}={7} AND J.Jovedelem>0"
                        , sMainTable, sKapcsoTable, sKapcsoID, mtype, sJoinID, ID, IsFamily ? "1" : "0", CsaladID, string.IsNullOrEmpty(JoinDate) ? "null" : "'" + JoinDate.Replace("'", "''") + "'");
            Fuggvenyek.DBFuncs.execSqlcon(con, sqlQuery, Page);

            // After the import the saved flag is set, as if the popup had been accepted.
            Session[PARS_ISSAVE] = TextBoxDBTagID.Text;
            return true;
        }

        public void ElozJovMasolClick(object sender, ImageClickEventArgs e)
        {
            bool van = false;

            if (ModalPopupExtenderEgyFoJov.Enabled)
            {
                ModalPopupExtenderEgyFoJov.Show();
            }

            string mType = "";
            switch (typeJov)
            {
                case ControlType.Megall:
                    mType = "1";
                    break;
                case ControlType.Kerel:
                    mType = "3";
                    break;
                case ControlType.Megsz:
                    mType = "2";
                    break;
                case ControlType.Felul:
                    mType = "4";
                    break;
            }


            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // For each non-deleted row the newest SzeUgyfelJov row of the client (highest
                // KerelemID) supplies the six income parts, and its Kell value becomes IsSave.
                foreach (DataRow item in TempControlHaztartas.getDataTable().Rows)
                {
                    if (item.RowState.Equals(DataRowState.Deleted))
                    {
                        continue;
                    }
                    string sql = String.Format("SELECT TOP 1 ISNULL(J.IncomeWage, 0) AS IncomeWage,ISNULL(J.IncomeBusiness, 0) AS IncomeBusiness,ISNULL(J.IncomeSick, 0) AS IncomeSick, ISNULL(J.IncomeRetired, 0) AS IncomeRetired, ISNULL(J.IncomeOther, 0) AS IncomeOther" +
                                   ",ISNULL(J.IncomeAutonomy, 0) AS IncomeAutonomy, J.Kell FROM SzeUgyfelJov J WHERE UgyfelID = {0} ORDER BY J.KerelemID DESC", Convert.ToInt32(item["UgyfelID"]));

                    DataRow drw = Fuggvenyek.DBFuncs.getValueFromSql<DataRow>(sql);
                    if (drw != null)
                    {
                        item["IncomeWage"] = drw["IncomeWage"];
                        item["IncomeBusiness"] = drw["IncomeBusiness"];
                        item["IncomeSick"] = drw["IncomeSick"];
                        item["IncomeRetired"] = drw["IncomeRetired"];
                        item["IncomeOther"] = drw["IncomeOther"];
                        item["IncomeAutonomy"] = drw["IncomeAutonomy"];
                        item["IsSave"] = drw["Kell"];
                        // Income is recomputed as the float sum of the six copied parts. For
                        // example, 80000 wage plus 20000 other gives 100000.
                        float inc = float.Parse(drw["IncomeWage"].ToString());
                        inc += float.Parse(drw["IncomeBusiness"].ToString());
                        inc += float.Parse(drw["IncomeSick"].ToString());
                        inc += float.Parse(drw["IncomeRetired"].ToString());
                        inc += float.Parse(drw["IncomeOther"].ToString());
                        inc += float.Parse(drw["IncomeAutonomy"].ToString());
                        item["Income"] = inc;
                        item["IsFamily"] = IsFamily;
                        item["JoinType"] = mType;
                        van = true;
                    }
                }
            }

            if (van)
            {
                // The CHANGE property is set to "UPDATE" and the grid is rebound.
                TempControlHaztartas.getDataTable().ExtendedProperties["CHANGE"] = "UPDATE";
                TempControlHaztartas.GridViewtemp.DataBind();

                // Only the Kerel type mirrors the copied rows into the store here.
                if (typeJov.Equals(ControlType.Kerel))
                {
                    this.updateUgyfelParAndJov(mType, TextBoxDBJoinDate.Text);
                }

                Session[PARS_ISSAVE] = TextBoxDBTagID.Text;
            }

        }

        private void initTable(SqlConnection con, string FelvetelID, string haztartasID)
        {
            // Nothing is done without a FelvetelID. The same happens once the store already holds
            // a table, so the first load of the module wins.
            if ((FelvetelID ?? "").Equals("")) { return; }
            DataTable TheLastOne = ServerVariables.Store.getEllatasUgyfJov<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (TheLastOne != null) { return; }
            string sMainTable = "";
            string sKapcsoTable = "";
            string sKapcsoID = "";
            string sTagsagKezd = "";
            if (IsFamily)
            {
                sMainTable = "SzeCsaladTag";
                sKapcsoTable = "CsaladID";
                sKapcsoID = "UgyfelID";
                sTagsagKezd = "TagsagKezdete";
            }
            else
            {
                sMainTable = "SzeTag";
                sKapcsoTable = "HaztartasID";
                sKapcsoID = "TagID";
                sTagsagKezd = "Datum";
            }
            string mType = "-1";
            switch (typeJov)
            {
                case ControlType.Megall:
                    mType = "1";
                    break;
                case ControlType.Megsz:
                    mType = "2";
                    break;
                case ControlType.Felul:
                    mType = "4";
                    break;
            }
            // The FULL OUTER JOIN returns current members without an income row (IsSave 0) and
            // saved income rows of clients no longer members. JovedelemID follows the same digit
            // layout, with a missing JoinType replaced by this type's code.
            string sql = String.Format(@"
                SELECT 
                    ISNULL(T.UgyfelID,J.UgyfelID)%10000*100000+ISNULL(RIGHT(YEAR(JoinDate),2),0)*1000+ISNULL(MONTH(JoinDate),0)*10+ISNULL(JoinType,{2}) AS JovedelemID
                    ,U.UgyfelNev
                    ,U.TAJSZAM

                    ,T.RokoniAgID
                    ,ISNULL(T.UgyfelID,J.UgyfelID) AS UgyfelID
                    ,R.MEGNEVEZES AS RokoniAg

                    ,J.KerelemID
                    ,J.FelvetelID
                    ,1 AS IsFamily
                    ,J.JoinType
                    ,CAST(ISNULL(J.Income,0) AS int) AS Income
                    ,J.JoinDate
                    ,ISNULL(J.IncomeWage,0) AS IncomeWage
                    ,ISNULL(J.IncomeBusiness,0) AS IncomeBusiness
                    ,ISNULL(J.IncomeSick,0) AS IncomeSick
                    ,ISNULL(J.IncomeRetired,0) AS IncomeRetired
                    ,ISNULL(J.IncomeOther,0) AS IncomeOther
                    ,ISNULL(J.IncomeAutonomy,0) AS IncomeAutonomy
                    ,T.TagsagKezdete
                    , CONVERT(VARCHAR(10),U.SzulIdo,102) AS SzulIdo
                    , CONVERT(BIT,CASE WHEN J.UgyfelID IS NULL THEN 0 ELSE 1 END) AS IsSave
                    , CASE J.JoinType WHEN 1 THEN 'megállapításkor' WHEN 2 THEN 'megszüntetéskor' WHEN 4 THEN 'felülvizsgálatkor' ELSE '' END AS JoinPlace
                FROM (SELECT DISTINCT RokoniAgID,{4} AS UgyfelID,{6} AS TagsagKezdete FROM {5} WHERE {3}={1}) T 

                FULL OUTER JOIN (SELECT * FROM SzeUgyfelJov WHERE FelvetelID={0} AND IsFamily=1 AND JoinType IN (1,2,4)
                    ) J ON T.UgyfelID=J.UgyfelID

                LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=ISNULL(T.UgyfelID,J.UgyfelID)
                LEFT OUTER JOIN SzeRokoniAg AS R ON T.RokoniagID = R.ID
                WHERE 1=1
                ORDER BY RokoniAgID"
                , FelvetelID, haztartasID, mType, sKapcsoTable, sKapcsoID, sMainTable, sTagsagKezd);

            DataTable data = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataSet>(con, sql, null, null, null, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page)).Tables[0];
            // Rows without JoinType take this type's code. IsFamily and FelvetelID are overwritten
            // on every row.
            foreach (DataRow item in data.AsEnumerable())
            {
                if (item["JoinType"].ToString().Length == 0)
                {
                    item["JoinType"] = mType;
                }
                item["IsFamily"] = IsFamily;
                if (!string.IsNullOrEmpty(FelvetelID))
                {
                    item["FelvetelID"] = FelvetelID;
                }
            }

            if (IsLog)
            {
                // The copy is taken before the old-key column is added, so the stored old-log
                // table keeps the original columns while saved rows remember their JovedelemID.
                DataTable dt = data.Copy();
                data.Columns.Add(TempControl.FieldLogOldPrimaryKeyID, typeof(long));
                foreach (DataRow item in data.Rows)
                {
                    if (Convert.ToBoolean(item["IsSave"]))
                    {
                        item[TempControl.FieldLogOldPrimaryKeyID] = item["JovedelemID"].ToString();
                    }
                }

                ServerVariables.Store.StoreLogOldEllatasParams(Page, "SzeUgyfelJov", WebIKSZ.getModulIDStat().ToString(), dt);

            }

            ServerVariables.Store.storeEllatasUgyfJov<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString(), data);
        }

        /// <summary>
        /// Betoltes, Plusz gomb, Pipa gomb, elozo gomb, torol gomb
        /// updateUgyfelParAndJov a TagID és a TempID-n szereplő adatokat módosítja (TempControlHaztartas, EgyFoJovControl) és beíratja az XML-be
        /// </summary>
        public void updateUgyfelParAndJov(string JoinType, string JoinDate)
        {
            // An empty date becomes null, which makes the deletion below ignore dates.
            if (JoinDate == "") { JoinDate = null; }

            // With an empty TempControl table the store is left unchanged.
            if (TempControlHaztartas.getDataTable() == null || TempControlHaztartas.getDataTable().Rows.Count == 0) { return; }
            DataTable xml = ServerVariables.Store.getEllatasUgyfJov<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (xml != null)
            {
                // When the TempControl table has the log old-key column, the store gains it too,
                // so the row copy below can fill it.
                if (TempControlHaztartas.getDataTable().Columns.Contains(TempControl.FieldLogOldPrimaryKeyID))
                {
                    if (!xml.Columns.Contains(TempControl.FieldLogOldPrimaryKeyID))
                        xml.Columns.Add(TempControl.FieldLogOldPrimaryKeyID, typeof(long));
                }
            }
            if (xml != null && xml.Rows.Count > 0)
            {
                var delrows = xml.AsEnumerable().Where(delegate (DataRow item)
                     {
                         // Rows of this JoinType, or with an empty JoinType, are removed when
                         // their date equals JoinDate. When JoinDate is null or the row has no
                         // date, they are removed regardless of date. Rows of other types stay.
                         if (!item.RowState.Equals(DataRowState.Deleted) && (item["JoinType"].ToString().Equals(JoinType) || item["JoinType"].ToString().Equals("")))
                         {
                             return JoinDate != null && !string.IsNullOrEmpty(item["JoinDate"].ToString()) ? Extensions.ToDateFormat(item["JoinDate"].ToString(), true, false).Equals(JoinDate) : true;
                         }
                         return false;
                     });

                if (delrows != null && delrows.Count() > 0)
                {
                    foreach (DataRow item in delrows.ToList())
                    {
                        item.Delete();
                    }
                }
            }

            if (xml == null || xml.Rows.Count == 0)
            {
                // An empty store takes a full copy of the TempControl table, including its deleted
                // rows.
                xml = TempControlHaztartas.getDataTable().Copy();
            }
            else
            {
                // Otherwise each non-deleted row is appended, column by column, using the store's
                // columns. For example, a store holding type 1 and type 4 rows, updated with "4",
                // keeps type 1 and gets the current rows as its new type 4 set.
                foreach (DataRow item in TempControlHaztartas.getDataTable().Rows)
                {
                    if (item.RowState.Equals(DataRowState.Deleted)) { continue; }
                    DataRow newItem = xml.NewRow();
                    foreach (DataColumn colum in xml.Columns)
                    {
                        newItem[colum.ColumnName] = item[colum.ColumnName];
                    }
                    xml.Rows.Add(newItem);
                }
            }

            ServerVariables.Store.storeEllatasUgyfJov<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString(), xml);
        }

        /// <summary>
        /// Felulvizsgalat ablak betoltesere van betoltve. Ha az a kerelem része volt akkor a kérelem olyan szűrésben fog betöltődni, ami alapján kimaradnak a felülvizsgálaton kívüli rekordok.
        ///Ha ezen felül egy felülvizsgalatkor létrehozott megszünteteskor nem fog betöltődni a létrehozott sor, mert nincs benne a kérelem rekordok közt.
        /// </summary>
        private void repairDataTable(DataTable felulvizsgalat, DataTable target, string field, string megszdate, ControlType ControlType)
        {
            if (felulvizsgalat == null) { return; }

            // Only Felul rows (type "4") are candidates; for any other ControlType temptype stays
            // "-1".
            string temptype = "-1";
            switch (ControlType)
            {
                case ControlType.Felul:
                    temptype = "4";
                    break;
            }
            // Each review date is reduced to year and month by taking characters 0 to 3 and 5 to 6
            // of JoinDate, so a yyyy.MM.dd value becomes yyyyMM.
            EnumerableRowCollection<string> rowdate = felulvizsgalat.AsEnumerable().Select(item => item["JoinDate"].ToString().Length > 0 ? item["JoinDate"].ToString().Substring(0, 4) + item["JoinDate"].ToString().Substring(5, 2) : "");
            string[] ujdates = null;
            if (rowdate != null && rowdate.Count() > 0)
            {
                ujdates = rowdate.ToArray();
            }
            else
            {
                return;
            }

            bool isDate = target.Columns[field].DataType == typeof(DateTime);
            // The loop runs backwards so deleting rows does not shift the indexes still to visit.
            // Type-4 rows whose month is neither among the review months nor equal to megszdate
            // are marked Deleted.
            for (int i = target.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = target.Rows[i];
                string date = "";
                if (isDate)
                {
                    date = Extensions.ToDateFormat(dr[field].ToString(), true, false);
                    date = date.Substring(0, 4) + date.Substring(5, 2);
                }
                else
                {
                    date = dr[field].ToString();
                }
                if (!dr.RowState.Equals(DataRowState.Deleted) && dr["JoinType"].ToString().Equals(temptype)
                    && !ujdates.Contains(date) && !megszdate.Equals(date))
                {
                    dr.Delete();
                }
            }
        }

        /// <summary>
        /// Felulvizsgálaton a betöltés elött egy régi kérelem szűrő ami megnezi hogy a felülvizsgálaton items gombbal felvett ablakban hozzáadottak dátuma nem szerepel-e az XML-ben
        /// Ha nem szerepel az megfelő leseget állít be.
        /// </summary>
        public void repairDataTable(DataTable felulvizsgalat, string felvdate, ControlType ControlType)
        {
            // Applies the filter to the module's stored income table, comparing its JoinDate
            // column.
            DataTable TheLastOne = ServerVariables.Store.getEllatasUgyfJov<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (TheLastOne != null && TheLastOne.Rows.Count > 0)
            {
                repairDataTable(felulvizsgalat, TheLastOne, "JoinDate", felvdate, ControlType);
            }
        }

        /// <summary>
        /// ReturnEgyFoJovClick calls this with its open connection after the average has been
        /// written; a null value is skipped.
        /// </summary>
        public MasterControl.PlusEventCon OnSavePlus { get; set; }
    }
}
