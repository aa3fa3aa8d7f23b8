/*
 * Sets up the WebIKSZ master on every request; on first load it marks the condition label as
 * required and hides the print button from read-only users, and printing stores the entered date
 * as the report parameter before opening the report in a popup.
 */
using System;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.WinIKSZ_Szoc.report;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class SzunetelesekBase : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (MyMasterPage == null) MyMasterPage = (WebIKSZ)this.Master;

            MyMasterPage.initLeszarmazottData(false);
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(null, null, null);
                Control_Functions.setKotelezo(new System.Web.UI.Control[] { LabelCondition });
            }
            // Checked only on first load, so the hidden and disabled state has to carry over to
            // postbacks through view state.
            if (!IsPostBack && KSZH_Future.IsReadOnlyUse(Page))
            {
                ImageButton_PrintButton.Visible = false;
                ImageButton_PrintButton.Enabled = false;
                LblPrintButton.Visible = false;
            }
        }

        protected void PrintButton_Click(object sender, EventArgs e)
        {
            // The date text goes into the stored report parameters exactly as typed.
            Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), TextBoxDate.Text);
            PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/WinIKSZ_Szoc/report/Szunetelesek.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
        }

    }
}
