/*
 * Builds a file of XML lines from a template, one line per city entered in TextBoxCities, numbered
 * upward from the start value in TextBoxSnr. The result is saved in the application's temp folder
 * as GenerateReg.xml in windows-1250 encoding, then sent to the browser as an attachment, which
 * ends the response.
 */
namespace kozszolgalati.pages.admin
{
    using AjaxControlToolkit;
    using kozszolgalati.Classes;
    using kozszolgalati.pages.Szoc;
    using System;

    public class RegXmlAtalakito : System.Web.UI.Page
    {
        private WinIKSZ MyMasterPage;
        protected System.Web.UI.WebControls.Panel PanelMain;
        protected System.Web.UI.WebControls.Label LabelLocationId;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorLocationId;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderLocationId;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderLocationId;
        protected System.Web.UI.WebControls.TextBox TextBoxLocationId;
        protected System.Web.UI.WebControls.Label LabelSnr;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorSnr;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderSnr;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderSnr;
        protected System.Web.UI.WebControls.TextBox TextBoxSnr;
        protected System.Web.UI.WebControls.Label LabelName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorName;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderName;
        protected System.Web.UI.WebControls.TextBox TextBoxCities;
        protected System.Web.UI.WebControls.Label LabelSablon;
        protected System.Web.UI.WebControls.TextBox TextBoxSablon;
        protected System.Web.UI.WebControls.ImageButton ImageButtonGeneral;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page is looked up once per page instance and then initialised with false.
            if (this.MyMasterPage == null) this.MyMasterPage = ((WinIKSZ)(this.Master));
            this.MyMasterPage.initLeszarmazottData(false);
            this.ImageButtonGeneral.Click += ImageButtonGeneral_Click;
        }

        private void ImageButtonGeneral_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string sourceVals = TextBoxCities.Text;
            // Both CR and LF act as separators and empty entries are dropped, so CRLF line ends
            // and blank lines produce no extra cities.
            string[] cities = sourceVals.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            string result = "";

            for (int i = 0; i < cities.Length; i++)
            {
                // CRLF is added before every line except the first, so the output has no trailing
                // line break.
                result += result.Length > 0 ? "\r\n" : "";
                // Square brackets in the template become angle brackets before formatting. {0} is
                // the running number, {1} the city and {2} the location id. Example: start 100
                // with cities A and B gives 100 and 101. Literal braces in the template must be
                // doubled or string.Format throws, and a non-numeric start value makes
                // Convert.ToInt32 throw.
                result += string.Format(TextBoxSablon.Text.Replace("[", "<").Replace("]", ">")
                    , (Convert.ToInt32(TextBoxSnr.Text) + i).ToString()
                    , cities[i]
                    , TextBoxLocationId.Text);
            }

            // The file is written under PhysicalApplicationPath and read back through
            // Server.MapPath of the same relative path, so both must resolve to the same folder.
            Fuggvenyek.StringFunctions.SaveCorrectFile(String.Format("{0}{1}\\{2}", Page.Request.PhysicalApplicationPath,
                                                    FileStoreTemp.DIR_TEMP,
                                                    "GenerateReg.xml"), 
                                                    result, Fuggvenyek.Constants.CodePage.windows_1250);
            Response.ContentType = "text/plain";
            Response.AppendHeader("Content-Disposition", string.Format("attachment; filename={0}", "GenerateReg.xml"));
            Response.TransmitFile(Server.MapPath(String.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, "GenerateReg.xml")));
            Response.End();
        }
    }
}
