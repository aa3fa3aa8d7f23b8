/*
 * Builds the search form for a listing of kornyezetVizsgalat records. The form can print the
 * records as a report or export them to Excel. ListCondition reads the form controls into a
 * ListForm. The print, popup and export handlers all pass that ListForm to kornyezetVizsgalat to
 * get SQL, parameters, column labels and fields. PopupButton_Click runs the query and, if rows
 * come back, opens the column-selection popup and stores the panel in Session. While that Session
 * entry is set, each later Page_Load reopens the popup and reattaches its button handlers, until
 * export or cancel clears it. Typical order: criteria, then PopupButton_Click, then Excel export
 * or cancel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    using BelneDex;
    using System.Data.SqlClient;
    using global::Fuggvenyek;
    using kornyezetVizsgalat = kozszolgalati.pages.WinIKSZ_Szoc.report.KornyezetVizsgalat;

    public class KornyezetVizsgBase : System.Web.UI.Page
    {
        /// <summary>
        /// Filled from Master on the first Page_Load that finds it null; the direct cast throws
        /// InvalidCastException if the page runs under a different master type.
        /// </summary>
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;

        protected SqlDataSource dsEredmeny;
        protected RadioButtonList RadioButtonListDBTipus;
        protected kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlTerv;
        protected kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlVizsg;
        protected RadioButtonList RadioButtonListResearch;
        protected GraphicalCheckBox GraphicalCheckBoxEredmeny;
        protected DropDownList DropDownListEredmeny;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlError;
        protected ImageButton ImageButton_ExcelExport;
        protected Label LblExcelExportButton;
        protected ImageButton ImageButtonPrint;
        protected Label LabelPrint;
        protected Panel PanelPopup;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (MyMasterPage == null)
                MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)Master;
            MyMasterPage.initLeszarmazottData(false);
            // These handlers are added in code, so they must be attached again on every request;
            // Page_Load runs before postback change events are raised, so they still fire on the
            // same request.
            RadioButtonListDBTipus.SelectedIndexChanged += typeSelectedIndexChanged;
            GraphicalCheckBoxEredmeny.CheckedChanged += eredmenyCheckedChanged;
            // Reapplies the enabled state of the date and result controls on every load, before
            // any change event can alter the selection.
            typeSeleceing();

            // A non-null entry means the export popup was open on the previous request. The popup
            // is rebuilt with labels from the current criteria, and each button found by
            // FindControl gets its Click handler again; a missing button is skipped.
            if (Session[kozszolgalati.Classes.ExcelFunctions.SESSION_EXCEL_CONFIRM_PANEL] != null)
            {
                var listForm = ListCondition();
                kozszolgalati.Classes.ExcelFunctions.popupOpen(PanelPopup,kornyezetVizsgalat.getSqlLabel(listForm), 500, 300);
                if (PanelPopup.FindControl(kozszolgalati.Classes.ExcelFunctions.getLabelCancelButton(PanelPopup)) != null)
                {
                    ((ImageButton)PanelPopup.FindControl(kozszolgalati.Classes.ExcelFunctions.getLabelCancelButton(PanelPopup))).Click += BTNKilep_Click;
                }
                if (PanelPopup.FindControl(kozszolgalati.Classes.ExcelFunctions.getLabelYesButton(PanelPopup)) != null)
                {
                    ((ImageButton)PanelPopup.FindControl(kozszolgalati.Classes.ExcelFunctions.getLabelYesButton(PanelPopup))).Click += ExcelExportButton_Click;
                }
                if (PanelPopup.FindControl(kozszolgalati.Classes.ExcelFunctions.getLabelSelectAllButton(PanelPopup)) != null)
                {
                    ((ImageButton)PanelPopup.FindControl(kozszolgalati.Classes.ExcelFunctions.getLabelSelectAllButton(PanelPopup))).Click += BTNSelectAll_Click;
                }
                if (PanelPopup.FindControl(kozszolgalati.Classes.ExcelFunctions.getLabelSelectNoButton(PanelPopup)) != null)
                {
                    ((ImageButton)PanelPopup.FindControl(kozszolgalati.Classes.ExcelFunctions.getLabelSelectNoButton(PanelPopup))).Click += BTNSelectNo_Click;
                }
            }

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelPopup, null, null);
            }

            // In read-only use the export and print controls are hidden and disabled on the first
            // load only.
            if (!IsPostBack && KSZH_Future.IsReadOnlyUse(this.Page))
            {
                ImageButton_ExcelExport.Visible = false;
                ImageButton_ExcelExport.Enabled = false;
                LblExcelExportButton.Visible = false;
                ImageButtonPrint.Visible = false;
                ImageButtonPrint.Enabled = false;
            }
            if (!IsPostBack && KSZH_Future.IsReadOnlyUse(this.Page))
            {
                LabelPrint.Visible = false;
            }
        }

        private void eredmenyCheckedChanged(Object sender, EventArgs e)
        {
            // The result dropdown is usable only while the checkbox is checked; unchecking also
            // moves the selection back to the first item.
            DropDownListEredmeny.Enabled = GraphicalCheckBoxEredmeny.Checked;
            if (!GraphicalCheckBoxEredmeny.Checked)
            {
                DropDownListEredmeny.SelectedIndex = 0;
            }
        }

        private void typeSelectedIndexChanged(Object sender, EventArgs e)
        {
            typeSeleceing();
        }

        /// <summary>
        /// Index 0 enables only the planning date range and turns the result filter off, clearing
        /// the checkbox and resetting the dropdown if it has items. Any other index enables the
        /// examination range and the checkbox, and the dropdown follows the checkbox.
        /// </summary>
        private void typeSeleceing()
        {
            if (RadioButtonListDBTipus.SelectedIndex == 0) //Tervezés
            {
                DatumValasztoControlTerv.setEnabled(true);
                DatumValasztoControlVizsg.setEnabled(false);
                GraphicalCheckBoxEredmeny.Enabled = DropDownListEredmeny.Enabled = false;
                GraphicalCheckBoxEredmeny.Checked = false;
                if (DropDownListEredmeny.Items.Count > 0)
                {
                    DropDownListEredmeny.SelectedIndex = 0;
                }
            }
            else
            {
                DatumValasztoControlTerv.setEnabled(false);
                DatumValasztoControlVizsg.setEnabled(true);
                GraphicalCheckBoxEredmeny.Enabled = true;
                DropDownListEredmeny.Enabled = GraphicalCheckBoxEredmeny.Checked;
            }
        }
        /// <summary>
        /// Stores the current ListForm under the statistics module ID, then opens the report page
        /// in a 1000 by 670 popup window.
        /// </summary>
        protected void PrintButton_Click(object sender, EventArgs e)
        {
            kozszolgalati.Classes.ServerVariables.Store.storeReportParams<kornyezetVizsgalat.ListForm>(this.Page, "", WebIKSZ.getModulIDStat().ToString(), ListCondition());
            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/WinIKSZ_Szoc/report/KornyezetVizsgalat.aspx?MODAL=1", 1000, 670, '1',
                '0', '0', false);
        }

        protected void ExcelExportButton_Click(object sender, EventArgs e)
        {
            // The user string is part of the file name. For a user value abc the file is
            // kornyezet_vizsgalatabc.xls. pathCSV is its physical path under the temp directory,
            // and temp_path is the same file as an app-relative virtual path.
            string fileName = String.Format("kornyezet_vizsgalat{0}.xls", MyMasterPage.getUser());
            string pathCSV = String.Format("{0}{1}\\{2}", this.Page.Request.PhysicalApplicationPath, kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, fileName);
            string temp_path = String.Format("~/{0}/{1}", kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, fileName);

            var lf = ListCondition();
            string[] sqlLabel = kornyezetVizsgalat.getSqlLabel(lf);
            string[] fields = kornyezetVizsgalat.getFields(lf);
            // Uses the same ORDER BY as PopupButton_Click, so the export is sorted by name, birth
            // date and address.
            string sql = kornyezetVizsgalat.getSqlCommand(lf) + " ORDER BY U.UgyfelNev,U.SzulIdo,U.Cim";
            DataTable res = DBFuncs.getValueFromSql<DataTable>(sql, kornyezetVizsgalat.getSqlParameters(lf), null, null, null, 300000);
            kozszolgalati.Classes.ExcelFunctions.exportFinish(this.Page, PanelPopup, sqlLabel, fields, fileName, pathCSV, temp_path, res);
            // Clearing the entry stops Page_Load from reopening the popup on the next request.
            Session[kozszolgalati.Classes.ExcelFunctions.SESSION_EXCEL_CONFIRM_PANEL] = null;
        }

        /// <summary>
        /// Checks the range of DatumValasztoControlTerv before any query runs; an invalid range
        /// shows an error and stops here.
        /// </summary>
        protected void PopupButton_Click(object sender, EventArgs e)
        {
            if (!DatumValasztoControlTerv.isValidDateRange())
            {
                MessageControlError.myInitPage(false, "A dátum intervallum nem érvényes!", "640");
                return;
            }
            var listForm = ListCondition();
            string sql = kornyezetVizsgalat.getSqlCommand(listForm) + " ORDER BY U.UgyfelNev,U.SzulIdo,U.Cim";
            DataTable res = DBFuncs.getValueFromSql<DataTable>(sql, kornyezetVizsgalat.getSqlParameters(listForm), null, null, null, 300000);
            // A null result or zero rows shows a message, and the popup is not opened.
            if (res == null || res.Rows.Count == 0)
            {
                MessageControlError.myInitPage(false, "Nincs a feltételeknek megfeleltethető rekordszám!", "640");
                return;
            }
            kozszolgalati.Classes.ExcelFunctions.popupOpen(PanelPopup,kornyezetVizsgalat.getSqlLabel(listForm), 500, 300);
            // The stored panel is the flag Page_Load checks to rebuild the popup and rehook its
            // buttons on the following postbacks.
            Session[kozszolgalati.Classes.ExcelFunctions.SESSION_EXCEL_CONFIRM_PANEL] = PanelPopup;
        }

        /// <summary>
        /// Cancel closes the popup and clears the Session flag, so later loads leave it closed.
        /// </summary>
        private void BTNKilep_Click(object sender, ImageClickEventArgs e)
        {
            kozszolgalati.Classes.ExcelFunctions.closePanel(PanelPopup);
            Session[kozszolgalati.Classes.ExcelFunctions.SESSION_EXCEL_CONFIRM_PANEL] = null;
        }

        private void BTNSelectAll_Click(object sender, ImageClickEventArgs e)
        {
            kozszolgalati.Classes.ExcelFunctions.selectAll(PanelPopup);
        }

        private void BTNSelectNo_Click(object sender, ImageClickEventArgs e)
        {
            kozszolgalati.Classes.ExcelFunctions.selectNo(PanelPopup);
        }

        /// <summary>
        /// Maps the controls to a ListForm. DB type index 0 gives type 1 with planning dates and no
        /// result filter. Otherwise RadioButtonListResearch index 0 gives 2, index 1 gives 3 and
        /// any other index gives 4, and the examination dates are used. For example, research index
        /// 1 with the checkbox checked and item X selected gives ListForm(3, from, to, true, "X").
        /// </summary>
        private kornyezetVizsgalat.ListForm ListCondition()
        {
            int type;
            string dateFrom, dateTo;
            bool eredmench;
            string eredmeny;
            if (RadioButtonListDBTipus.SelectedIndex == 0) //Tervezés
            {
                type = 1;
                dateFrom = DatumValasztoControlTerv.getDatumFromTextBox().Text;
                dateTo = DatumValasztoControlTerv.getDatumToTextBox().Text;
                eredmench = false;
                eredmeny = "";
            }
            else
            {
                if (RadioButtonListResearch.SelectedIndex == 0)
                {
                    type = 2;
                }
                else
                    if (RadioButtonListResearch.SelectedIndex == 1)
                {
                    type = 3;
                }
                else
                {
                    type = 4;
                }

                dateFrom = DatumValasztoControlVizsg.getDatumFromTextBox().Text;
                dateTo = DatumValasztoControlVizsg.getDatumToTextBox().Text;
                // With an empty dropdown the result filter is off and its text is empty, whatever
                // the checkbox says; otherwise the selected item's Text, not its Value, is passed
                // on.
                eredmench = DropDownListEredmeny.Items.Count>0 ? GraphicalCheckBoxEredmeny.Checked : false;
                eredmeny = DropDownListEredmeny.Items.Count>0 ? DropDownListEredmeny.SelectedItem.Text : ""; ;
            }
            return new kornyezetVizsgalat.ListForm(type, dateFrom, dateTo, eredmench, eredmeny);
        }
    }
}
