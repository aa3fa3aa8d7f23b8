namespace kozszolgalati.pages.UserControls.SpecialControls
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using global::Fuggvenyek;
    using kozszolgalati.pages.Szoc;
    using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

    /// <summary>
    /// User control of a benefit's reviews: the fields of one review row (EllFelulvizsgalat) shown by
    /// the review temp control, and the next review and next check dates of the benefit, which the
    /// page copies to and from its own fields.
    /// </summary>
    public partial class FelulvizsgFrame : System.Web.UI.UserControl
    {
        TempControl TempControlEllFelulvizsgalat;
        WinIKSZ MyMasterPage;
        MasterControl MyMasterControl;
        string UgyfelID;

        /// <summary>
        /// The panel of the review row's fields: the temp control reads and fills it.
        /// </summary>
        public Panel AdatPanel { get { return PanelFelulvizsgalat; } }
        /// <summary>
        /// The panel of the next review and next check dates.
        /// </summary>
        public Panel PanelKovFelulvizsg { get { return PanelKovFelulvizsgalat; } }
        public Panel KovFelulvizsgalatPanel { get { return PanelKovFelulvizsgalat; } }
        public InputDropDown DropDownMegszOka { get { return InputDropDownMegszOkaID; } }
        public EgyFoJovExtendedControl EgyFoJovExtendedControlFelulvizsg { get { return EgyFoJovExtendedControlFelulvizsgalat; } }

        public string InputDateKovFelulVizsgal
        {
            get { return InputDateKovFelulVizsg.Text; }
            set { InputDateKovFelulVizsg.Text = value; }
        }
        public DateTime DateKovFelulVizsgal
        {
            get { return InputDateKovFelulVizsg.Date; }
            set { InputDateKovFelulVizsg.Date = value; }
        }
        public string InputDateKovetkezoEllenor
        {
            get { return InputDateKovetkezoEllenorzes.Text; }
            set { InputDateKovetkezoEllenorzes.Text = value; }
        }

        /// <summary>
        /// The review period of the benefit form in years, as EllForma.FelvizsgalatIdoszakeve gives it;
        /// shown beside the next review date.
        /// </summary>
        public string FelulvizsIdoszak
        {
            get { return (ViewState["FelulvizsIdoszak"] ?? "").ToString(); }
            set
            {
                ViewState["FelulvizsIdoszak"] = value;
                LabelFelulvizsIdoszak.Text = string.IsNullOrEmpty(value) ? string.Empty : string.Format("Felülvizsgálati időszak: {0} év", value);
            }
        }

        /// <summary>
        /// Whether the review needs a methodological opinion: the page sets it from the benefit form.
        /// </summary>
        public bool Modszertan
        {
            get { return PanelModszertan.Visible; }
            set { PanelModszertan.Visible = value; }
        }

        /// <summary>
        /// The benefit form whose settings the frame follows (set by myInit and ChangeEllformaBeallitasok).
        /// </summary>
        string EllFormaID
        {
            get { return (ViewState["EllFormaID"] ?? "").ToString(); }
            set { ViewState["EllFormaID"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InputDropDownUgyletTipus.loadFromArray(new string[,] {
                    { "Hivatalból induló", "PTLFELH" },
                    { "Ügyfél által indított", "PTLFELU" },
                    { "Egyéb szerv által indított", "PTLFELE" } }, true);
                InputDropDownDontesTipusa.loadFromArray(new string[,] {
                    { "Továbbfolyósító", "T" },
                    { "Megszüntető", "M" } }, true);
            }
        }

        /// <summary>
        /// Call it once the review temp control is initialised: it keeps the temp control, the master
        /// page and the client, follows the benefit form's settings and, with jovSzamolas, wires the
        /// income buttons of the per-capita income control to a calculation for the client.
        /// </summary>
        public void myInit(TempControl TempControlEllFelulvizsgalat, WinIKSZ MyMasterPage, string ellformaid, string ugyfelID, bool jovSzamolas)
        {
            this.TempControlEllFelulvizsgalat = TempControlEllFelulvizsgalat;
            this.MyMasterPage = MyMasterPage;
            this.MyMasterControl = MyMasterPage.getMasterControl();
            this.UgyfelID = ugyfelID;
            if (ellformaid != null)
            {
                ChangeEllformaBeallitasok(ellformaid);
            }
            if (jovSzamolas)
            {
                EgyFoJovExtendedControlFelulvizsgalat.addEvent(ButtonShowEgyFoJov_Click);
            }
        }

        /// <summary>
        /// Sets the income control to the way of income calculation of the benefit form.
        /// </summary>
        public void ChangeEllformaBeallitasok(string ellformaid)
        {
            EllFormaID = ellformaid ?? "";
            if (EllFormaID.Length > 0)
            {
                EgyFoJovExtendedControlFelulvizsgalat.resetControl(EllFormaID, true, false);
            }
        }

        /// <summary>
        /// Reloads the termination reasons of the benefit form (all forms for "0"), keeping the chosen
        /// reason when it is still listed.
        /// </summary>
        public void refreshMegszuntetesItems(SqlConnection con, string ellformaid)
        {
            string selected = InputDropDownMegszOkaID.Value;
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con,
                @"SELECT MegszuntetesOka,MegszOkaID FROM EllMegszuntetesOka
                WHERE Aktiv = 1 AND ( ISNULL(EllFormaID,@EllFormaID)=@EllFormaID OR @EllFormaID=0 )
                ORDER BY MegszuntetesOka",
                new SqlParameter[] { new SqlParameter("@EllFormaID", string.IsNullOrEmpty(ellformaid) ? (object)0 : ellformaid) });
            InputDropDownMegszOkaID.loadFromDataTable(dt, true);
            if (InputDropDownMegszOkaID.Items.FindByValue(selected ?? "") != null)
            {
                InputDropDownMegszOkaID.Value = selected;
            }
        }

        /// <summary>
        /// Fills the lists of the review from the module's clerks (name, id pairs) and the currencies.
        /// </summary>
        public void DatasourceCharge(SqlConnection con, string[,] ugyintAll)
        {
            if (ugyintAll != null)
            {
                InputDropDownVegezteDolgozoID.loadFromArray(ugyintAll, true);
                InputDropDownEllenorDolgozoID.loadFromArray(ugyintAll, true);
            }
            DataTable dtPenznem = DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT Rovidnev,PenznemID FROM Penznem ORDER BY PenznemID");
            InputDropDownPenznemID.loadFromDataTable(dtPenznem, false);
        }

        /// <summary>
        /// Calculates the per-capita income of the client for the review's benefit as at the review date.
        /// </summary>
        private void ButtonShowEgyFoJov_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection sqlconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!sqlconn.State.Equals(ConnectionState.Open))
                    sqlconn.Open();
                string felvetelID = TextBoxDBFV_FelvetelID.Text.Length > 0 ? TextBoxDBFV_FelvetelID.Text : null;
                EgyFoJovExtendedControlFelulvizsgalat.initPage(sqlconn, null, felvetelID, UgyfelID, EllFormaID, string.Empty, InputDateDatum.Text, true);
            }
        }
    }
}
