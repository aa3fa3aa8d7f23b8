/*
 * A user control that exposes its inner date inputs, amount field, currency drop-down, message
 * controls and ID text boxes through read-only properties, so that a hosting control can read and
 * wire them. The control does no work on load. myInit stores the owning TempControl and the master
 * page, and fetches the master control from that page. Two properties, Kiegeszites and AdatPanel,
 * both return the same TempControlokKiegeszites panel. Dbtipus is a plain settable value that
 * starts at 1.
 */
using kozszolgalati.pages.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    
    /// <summary>
    /// The IDataPanelUserControl contract is met through the AdatPanel property at the bottom of
    /// the class.
    /// </summary>
    public class KiegeszitesFrame : System.Web.UI.UserControl, kozszolgalati.Classes.IDataPanelUserControl
    {
        /// <summary>
        /// This field is per instance, so a value set through Dbtipus is kept per control and per
        /// request, not shared across the application domain.
        /// </summary>
        private int dbtipus = 1;

        /// <summary>
        /// This field and the next two stay null until myInit assigns them.
        /// </summary>
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        private TempControl MyPugyControl;

        protected System.Web.UI.WebControls.Panel TempControlokKiegeszites;
        protected InputDate InputDateKiegeszitesKezdete;
        protected InputDate InputDateKiegeszitesVege;
        protected MessageControl MessageControlEsedekesDatum;
        protected MessageControl MessageControlPenzOsszeg;
        protected InputText InputTextPenzOsszeg;
        protected System.Web.UI.WebControls.ImageButton ImageButtonOsszegSzamol;
        protected System.Web.UI.WebControls.Label LabelPugy_RovidNev;
        protected BelneDex.DropDownListDB DropDownListPenznemID;
        protected InputText InputTextMegjegyzes;
        protected BelneDex.TextBoxDB TextBoxDBKiegeszitesID;
        protected BelneDex.TextBoxDB TextBoxDBP_FelvetelID;

        /// <summary>
        /// Returns the same panel instance as AdatPanel, so changes made through either property
        /// affect one object.
        /// </summary>
        public Panel Kiegeszites
        {
            get
            {
                return this.TempControlokKiegeszites;
            }
        }

        public BelneDex.TextBoxDB TextKiegeszitesID
        {
            get { return this.TextBoxDBKiegeszitesID; }
        }
        /// <summary>
        /// Reaches through the InputDate wrapper to its inner TextBoxDB, so callers can read or
        /// bind the raw start-date value directly.
        /// </summary>
        public BelneDex.TextBoxDB Kezdete_getTextboxDB
        {
            get { return this.InputDateKiegeszitesKezdete.GetTextBoxDB; }
        }
        public BelneDex.TextBoxDB vege_getTextboxDB{
            get { return this.InputDateKiegeszitesVege.GetTextBoxDB; }
        }
        public System.Web.UI.WebControls.DropDownList DropDown_ListPenznemID
        {
            get { return this.DropDownListPenznemID; }
        }
        public System.Web.UI.WebControls.ImageButton ButtonOsszegSzamol
        {
            get { return this.ImageButtonOsszegSzamol; }
        }
        public MessageControl MessageEsedekesDatum
        {
            get { return this.MessageControlEsedekesDatum; }
        }
        
        public MessageControl MessagePenzOsszeg
        {
            get { return this.MessageControlPenzOsszeg; }
        }

        public Int32 Dbtipus
        {
            get { return dbtipus; }
            set { dbtipus = value; }
        }

        protected void Page_Load(object sender, EventArgs e) { }

        /// <summary>
        /// MyMasterPage must not be null, because getMasterControl is called on it straight away
        /// and would throw a NullReferenceException.
        /// </summary>
        public void myInit(TempControl MyPugyControl, WinIKSZ MyMasterPage)
        {
            this.MyPugyControl = MyPugyControl;
            this.MyMasterPage = MyMasterPage;
            this.MyMasterControl = MyMasterPage.getMasterControl();
        }

        private static Boolean? HasDuplicateDatekiegeszites(DataTable dt, DateTime KiegeszitesKezdete, out DataRow row)
        {
            row = null;

            if (dt != null && dt.Rows.Count > 0)
            {
                IEnumerable<DataRow> dataRows = from dr in dt.AsEnumerable()
                                                where (
                                                dr.RowState != DataRowState.Deleted &&
                                                Convert.ToDateTime(dr["KiegeszitesKezdete"]).Year == KiegeszitesKezdete.Year &&
                                                Convert.ToDateTime(dr["KiegeszitesKezdete"]).Month == KiegeszitesKezdete.Month
                                                )
                                                select dr;

            }

            return false;
        }
        
        /// <summary>
        /// Exposes the panel to callers that only know the IDataPanelUserControl interface.
        /// </summary>
        public Panel AdatPanel
        {
            get
            {
                return this.TempControlokKiegeszites;
            }
        }
    }
}
