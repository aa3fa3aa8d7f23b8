/*
 * Gives a host page access to the controls of an environment-check form: a panel, two date inputs,
 * drop-downs for who did the check and its result, and hidden ID boxes. The host calls myInit to
 * hand over its TempControl and WinIKSZ page, then reads or fills the fields through the read-only
 * properties.
 */
namespace kozszolgalati.pages.UserControls.SpecialControls
{
    using System.Data;
    using System;
    using System.Linq;
    using global::Fuggvenyek;
    using AjaxControlToolkit;
    using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
    using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
    using kozszolgalati.pages.Szoc;
    using System.Web.UI.WebControls;

    public class KornyezetTFrame : System.Web.UI.UserControl
    {

        WinIKSZ MyMasterPage;
        MasterControl MyMasterControl;
        TempControl MyPugyControl;
        /// <summary>
        /// Static, so a value set through Dbtipus is shared by every instance of this control in
        /// the application domain rather than kept per page or per user; it starts at 1.
        /// </summary>
        private static int dbtipus = 1;

        protected Panel TempControlokellKornyezetVizsgalat;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlDatum1;
        protected InputDate InputDateDatum1;
        protected Label LabelVegezte1_nev;
        protected RequiredFieldValidator RequiredFieldValidatorVegezte1;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderVegezte1;
        protected DropDownList DropDownListVegezte1;
        protected Label LabelEredmeny1;
        protected RequiredFieldValidator RequiredFieldValidatorEredmeny1;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderEredmeny1;
        protected DropDownList DropDownListEredmeny1;
        protected InputDate InputDateDatum2;
        protected Label LabelVegezte2_nev;
        protected DropDownList DropDownListVegezte2;
        protected Label LabelEredmeny2;
        protected DropDownList DropDownListEredmeny2;
        protected BelneDex.TextBoxDB TextBoxDBKornyVizsgID;
        protected BelneDex.TextBoxDB TextBoxDBK_FelvetelID;
        protected Panel PanelKovKornyozet;
        protected InputDate InputDateKovetkezoEllenorzes;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the host's TempControl and master page and fetches the master control from that
        /// page; call it before anything that needs these references.
        /// </summary>
        public void myInit(TempControl MyPugyControl, WinIKSZ MyMasterPage)
        {
            this.MyPugyControl = MyPugyControl;
            this.MyMasterPage = MyMasterPage;
            MyMasterControl = MyMasterPage.getMasterControl();
        }
        /// <summary>
        /// KornyezetVizsgalat and AdatPanel return the same panel, so a change made through either
        /// shows in both.
        /// </summary>
        public Panel KornyezetVizsgalat { get { return TempControlokellKornyezetVizsgalat; } }

        public BelneDex.TextBoxDB KornyVizsgID { get { return TextBoxDBKornyVizsgID; } }
        /// <summary>
        /// These two return the text boxes inside the InputDate controls, so a caller reads or
        /// writes the date text directly.
        /// </summary>
        public BelneDex.TextBoxDB ElsoDatum { get { return InputDateDatum1.GetTextBoxDB; } }
        public BelneDex.TextBoxDB KovetkezoDatum { get { return InputDateDatum2.GetTextBoxDB; } }
        public WinIKSZ_Szoc.UserControls.MessageControl MessageElsodatum { get { return MessageControlDatum1; } }

        public int Dbtipus
        {
            get { return dbtipus; }
            set { dbtipus = value; }
        }

        public Panel AdatPanel { get { return TempControlokellKornyezetVizsgalat; } }

        static Nullable<bool> HasDuplicateDatekiegeszites(DataTable dt, DateTime ElsoDatum, out DataRow row)
        {
            row = null;
            if (dt != null && dt.Rows.Count > 0)
            {
                var res = (from dr in dt.AsEnumerable()
                           where dr.RowState != DataRowState.Deleted
                           &&
                               ((Convert.ToDateTime(dr["ellKornyezetVizsgalat"]).Year == ElsoDatum.Year)
                                   && (Convert.ToDateTime(dr["Datum1"]).Month == ElsoDatum.Month))
                                   select dr);
            }
            return false;
        }  
    }
}
