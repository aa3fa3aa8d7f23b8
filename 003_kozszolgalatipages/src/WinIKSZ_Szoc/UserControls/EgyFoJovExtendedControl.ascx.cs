/*
 * Shows one of two child income controls and forwards calls to it, based on the form ID given to
 * each call. For that ID, `GetEllatasParams.GetJovSzamolas == 1` selects `SzamolFhtControlmegsz`;
 * any other value selects `EgyFoJovControlMegsz`. `resetControl`, `repairDataTable` and `initPage`
 * each make this check again, so every call for the same form ID picks the same child. Most
 * properties read and write only `EgyFoJovControlMegsz`. `TypeJov`, `IsLog` and `TempRowCaption`
 * write to both children so they stay in step. On each load, the save button of
 * `SzamolFhtControlmegsz` is wired to copy its computed value into the text box of
 * `EgyFoJovControlMegsz`.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.UserControls.SpecialControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class EgyFoJovExtendedControl : UserControl, IInputControls
    {
        public EgyFoJovControl ControlEgyFoJov { get { return EgyFoJovControlMegsz; } }
        /// <summary>
        /// The getter reads only the `SzamolFhtControlmegsz` side; it matches the other child
        /// because the setter always writes both.
        /// </summary>
        public EgyFoJovControl.ControlType TypeJov { get { return SzamolFhtControlmegsz.TypeJov; }
            set
            {
                SzamolFhtControlmegsz.TypeJov = value;
                EgyFoJovControlMegsz.TypeJov = value;
            }
        }
        public BelneDex.TextBoxDB GetTextBoxDB { get { return EgyFoJovControlMegsz.GetTextBoxDB; } }

        public int Kotelezo
        {
            get
            {
                return EgyFoJovControlMegsz.Kotelezo;
            }
            set
            {
                EgyFoJovControlMegsz.Kotelezo = value;
            }
        }
        public string Field
        {
            get
            {
                return EgyFoJovControlMegsz.Field;
            }
            set
            {
                EgyFoJovControlMegsz.Field = value;
            }
        }

        public string Label { get { return EgyFoJovControlMegsz.Label; } set { EgyFoJovControlMegsz.Label = value; } }
        /// <summary>
        /// Works through `GetTextBoxDB`, so only the text box of `EgyFoJovControlMegsz` is
        /// affected.
        /// </summary>
        public bool GridVisible { get { return GetTextBoxDB.GridVisible; } set { GetTextBoxDB.GridVisible = value; } }

        public InputDropDown DropDownSzamolRokoniAgID { get { return SzamolFhtControlmegsz.DropDownRokoniAgID; } }
        public InputDropDown DropDownEgyFoRokoniAgID { get { return EgyFoJovControlMegsz.DropDownRokoniAgID; } }
        public bool IsLog
        {
            get { return EgyFoJovControlMegsz.IsLog; }
            // Both children get true only when `value` is true and `Szervezetek(null).IsLog()`
            // also returns true. Reading the property back can therefore give false right after it
            // was set to true.
            set { EgyFoJovControlMegsz.IsLog = SzamolFhtControlmegsz.IsLog = (value && new pages.reg.Szervezetek(null).IsLog()); }
        }
        public string TempRowCaption
        {
            get { return EgyFoJovControlMegsz.TempRowCaption; }
            set { EgyFoJovControlMegsz.TempRowCaption = SzamolFhtControlmegsz.TempRowCaption = value; }
        }

        /// <summary>
        /// Whichever mode is chosen, both children are reset with `true`. The hidden child is reset
        /// too, so it holds no values from earlier. Only the label text and the visibility of the
        /// show button differ between the two modes.
        /// </summary>
        public void resetControl(string EllformaID, bool newdata, bool fix)
        {
            if (new GetEllatasParams(EllformaID).GetJovSzamolas == 1)
            {
                SzamolFhtControlmegsz.Visible = true;
                SzamolFhtControlmegsz.resetControl(true, fix);
                EgyFoJovControlMegsz.ButtonShowEgyFoJov.Visible = false;
                EgyFoJovControlMegsz.Label = "Egy fogyasztási egységre jutó jöv.:";
                EgyFoJovControlMegsz.resetControl(true, fix);
            }
            else
            {
                EgyFoJovControlMegsz.ButtonShowEgyFoJov.Visible = true;
                EgyFoJovControlMegsz.Label = "Egy főre eső jövedelem:";
                EgyFoJovControlMegsz.resetControl(true, fix);
                SzamolFhtControlmegsz.Visible = false;
                SzamolFhtControlmegsz.resetControl(true, fix);
            }
        }

        /// <summary>
        /// Only the child active for this form repairs the table, and always with
        /// `ControlType.Felul`.
        /// </summary>
        public void repairDataTable(System.Data.DataTable table, string EllformaID, string date)
        {
            if (new GetEllatasParams(EllformaID).GetJovSzamolas == 1)
            {
                SzamolFhtControlmegsz.repairDataTable(table, date, EgyFoJovControl.ControlType.Felul);
            }
            else
            {
                EgyFoJovControlMegsz.repairDataTable(table, date, EgyFoJovControl.ControlType.Felul);
            }
        }
        /// <summary>
        /// The same handler is attached to the buttons of both children, so the event fires in
        /// either mode.
        /// </summary>
        public void addEvent(ImageClickEventHandler ClickEvent)
        {
            SzamolFhtControlmegsz.ButtonShowOsszeg.Click += ClickEvent.Invoke;
            EgyFoJovControlMegsz.ButtonShowEgyFoJov.Click += ClickEvent.Invoke;
        }
        /// <summary>
        /// If `FogyEgysJov` is null, the `??` writes the box's current text back, leaving it
        /// unchanged.
        /// </summary>
        private void ButtonSaveFHTJov_Click(object sender, ImageClickEventArgs e)
        {
            ((TextBox)EgyFoJovControlMegsz.GetTextBoxDB).Text = (SzamolFhtControlmegsz.FogyEgysJov) ?? ((TextBox)EgyFoJovControlMegsz.GetTextBoxDB).Text;
        }
        /// <summary>
        /// The handler is attached on every load, because Web Forms event subscriptions do not
        /// survive a postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SzamolFhtControlmegsz.ButtonSaveEgyFoJov.Click += ButtonSaveFHTJov_Click;
        }
        /// <summary>
        /// In the per-head branch, the `Ugyfel` argument is replaced by an empty string and
        /// `mustRefresh` is forced to true.
        /// </summary>
        public void initPage(System.Data.SqlClient.SqlConnection con, string KerelemID, string FelvetelID, string ugyfelID, string EllformaID, string Ugyfel, string JoinDate, bool mustRefresh)
        {
            if (new GetEllatasParams(EllformaID).GetJovSzamolas == 1)
            {
                SzamolFhtControlmegsz.initPage(con, KerelemID, FelvetelID, ugyfelID, EllformaID,Ugyfel, JoinDate, mustRefresh);
            }
            else
            {
                EgyFoJovControlMegsz.initPage(con, KerelemID, FelvetelID, ugyfelID, EllformaID, string.Empty, JoinDate, true);
            }
        }
    }
}
